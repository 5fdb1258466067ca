/*
 * Logo that starts transparent, waits one second, fades its graphic to opaque, holds it for two
 * seconds, fades it back out and then calls onFinish.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace VelteRen
{
	public class LogoImage : Logo
	{
		[SerializeField]
		private Graphic	graphic;

		public override void Show ( System.Action onFinish )
		{
			base.Show( onFinish );
			
			StartCoroutine( Animate(onFinish) );
		}
		
		private IEnumerator Animate ( System.Action onFinish )
		{
			float			a;
			
			a			=	0;
			
			// on is the transparent color and off the opaque one.
			Color	on	=	new Color(1,1,1,0);
			Color	off	=	new Color(1,1,1,1);
			
			graphic.color	=	on;
			
			yield return new WaitForSeconds(1);
			
			// Each fade takes about one second because a rises by real frame time.
			for ( a = 0; a < 1f; a+= Time.deltaTime )
			{
				graphic.color	=	Color.Lerp(on, off, a);
				
				yield return null;
			}
			
			yield return new WaitForSeconds(2);
			
			for ( a = 0; a < 1f; a+= Time.deltaTime )
			{
				graphic.color	=	Color.Lerp(off, on, a);
				
				yield return null;
			}
			
			// Set exactly, since the loop stops short of a = 1.
			graphic.color	=	on;
			onFinish();
		}
	}
}
