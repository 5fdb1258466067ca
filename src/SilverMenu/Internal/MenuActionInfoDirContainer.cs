/*
 * Groups up to two markers that are placed symmetrically about the centre and shown and hidden
 * together; the container deactivates itself once its markers finish hiding.
 */
using Common;
using UnityEngine;

namespace SilverMenu.Internal
{
    public class MenuActionInfoDirContainer : MonoRectCached
    {
        [SerializeField]
        private MenuActionInfoDir dirA;
        [SerializeField]
        private MenuActionInfoDir dirB;

        private const float DIR_POSITION_OFFSET = 370;
        private const float DIR_SIZE = 65;

        public void Show(int position)
        {
            // Places dirA at x = 370 + 65 × position and dirB mirrored at the negative x. For
            // example, position 2 gives 500 and -500, and then both are shown.
            Vector2 pos = new Vector2(DIR_POSITION_OFFSET + DIR_SIZE * position, 0);
            // Unity's object test: the marker is skipped when unassigned or destroyed.
            if (dirA)
            {
                dirA.SetPosition(pos);
            }

            if (dirB)
            {
                pos.x = -pos.x;
                dirB.SetPosition(pos);
            }
            Show();
        }

        public void Show()
        {
            gameObject.SetActive(true);
            if (dirA)
            {
                dirA.Show();
            }

            if (dirB)
            {
                dirB.Show();
            }
        }

        public void Hide()
        {
            // Counts the present markers so the container deactivates only after the last one
            // reports done.
            int dirCounter = 0;
            if (dirA)
            {
                dirCounter += 1;
            }

            if (dirB)
            {
                dirCounter += 1;
            }

            System.Action OnDone = () =>
            {
                --dirCounter;
                if (dirCounter <= 0)
                {
                    gameObject.SetActive(false);
                }
            };


            if (dirA)
            {
                dirA.Hide(OnDone);
            }

            if(dirB)
            {
                dirB.Hide(OnDone);                
            }
        }
    }
}
