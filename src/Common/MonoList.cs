/*
 * Keeps a list of clones of one template component and resizes it on demand. SetReferance, called
 * directly or by the constructor, stores the template and hides it. Adjust then clones or destroys
 * items to reach a count, and the other members read or edit the list.
 */
namespace Common
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class MonoList<T>
		where T : MonoBehaviour
	{
		private T refereance;
		private List<T> itemList = new List<T>();
		public int keepAliveCount = 0;
		private Action<T> onBuild;

		public MonoList() { }
		public MonoList( T referance ) { SetReferance( referance ); }	
		public int Count { get { return itemList.Count; } }
		public T this[int value] { get { return itemList[value]; } }

		public void SetReferance( T referance )
		{
			this.refereance = referance;
			this.refereance.gameObject.SetActive( false );
		}

		public void OnBuildElement( Action<T> onBuild )
		{
			this.onBuild = onBuild;
		}

		public void Adjust( int count )
		{
			if ( itemList.Count != count )
			{
				if ( itemList.Count > count )
				{
					// Shrinking stops at keepAliveCount. With 5 items and keepAliveCount 3,
					// Adjust(2) destroys items 3 and 4 and leaves Count at 3, not 2.
					int keepIndex = Mathf.Max( count, this.keepAliveCount );

					if ( keepIndex < itemList.Count )
					{
						for ( int i = keepIndex; i < itemList.Count; ++i )
						{
							var item = itemList[i];
							GameObject.Destroy( item.gameObject );
						}
						itemList.RemoveRange( keepIndex, itemList.Count - keepIndex );
					}
				}
				else
				if ( itemList.Count < count )	
				{
					itemList.Capacity = count;

					var parent = this.refereance.transform.parent;
					// The template is activated while cloning so each clone starts active, then
					// hidden again. Passing false to SetParent places each clone under the
					// template's parent with its local layout kept.
					this.refereance.gameObject.SetActive( true );
					for ( int i = itemList.Count; i < count; ++i )
					{
						var obj = GameObject.Instantiate( this.refereance );
						obj.transform.SetParent( parent, false );
						itemList.Add( obj );
						if ( onBuild != null )
						{
							onBuild( obj );
						}
					}
					this.refereance.gameObject.SetActive( false );
				}
			}
		}

		public int GetElementIndex( T item )
		{
			return itemList.IndexOf( item );
		}

		public List<T>.Enumerator GetEnumerator()
		{
			return itemList.GetEnumerator();
		}
		
		public T[] ToArray()
		{
			return itemList.ToArray();
		}

		public List<T> GetList()
		{
			return itemList;
		}

		/// <summary>
		/// Remove only drops the item from the list and leaves its object alive; Delete also
		/// destroys it.
		/// </summary>
		public void Remove( T item )
		{
			itemList.Remove( item );
		}

		public void Delete( T item )
		{
			Remove( item );
			MonoBehaviour.Destroy( item.gameObject );
		}
	}
}
