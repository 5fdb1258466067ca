/*
 * Runs one contact-list button: it shows one entry's title, keeps that entry for the operator that
 * built the list, tints its images with the stage color and counts as blocked while the camera
 * moves. ContactData returns whatever the last SetData call passed in.
 */
using TELRIMEX;
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Internal
{
	public class MenuContactButton : MenuButton<MenuContactButton>
	{
		[SerializeField]
		Text title;
		[SerializeField]
		Image[] image;

		MenuContact.ContactData contactData;

		public MenuContact.ContactData ContactData
		{
			get
			{
				return contactData;
			}
		}

        public void SetData(MenuContact.ContactData blockEvent)
        {
			this.title.text = blockEvent.title;
			
			this.contactData = blockEvent;

			SetColor();
			Reset();
		}

		public override bool IsBlocked()
		{
			// Blocked while the base says so or while the camera is moving.
			return base.IsBlocked() || SolneVik.Window3DGeneric<int>.IsCameraMove();
		}
		
		void SetColor()
		{
			for (int i = 0; i < this.image.Length; i++)
			{
				// Only the RGB comes from the stage color, and each image keeps its own alpha, so
				// any fade on that image still holds.
				this.image[i].color = new Color(ColorManager.StageColor.r, ColorManager.StageColor.g, ColorManager.StageColor.b, this.image[i].color.a);					
			}
		}
	}
}
