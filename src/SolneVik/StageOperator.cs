/*
 * Plays and reverses the opening animations of stage obstacles and serves the stage's model and
 * block objects by index. Awake stops all animations and records clip names so nothing plays until
 * OpenObstacleAnimation or CloseObstacleAnimation is called. The component uses either one
 * Animation holding several clips or an array of Animation components, preferring the single one
 * when both are set. Open plays a clip forward from time zero and plays a sound effect, and Close
 * plays the same clip backward from its end. WaitAnimation calls a callback once the single
 * Animation stops playing.
 */
using System.Collections;
using Common;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace SolneVik
{
    public class StageOperator : MonoCached
    {
        [SerializeField] StageModel[] model;
        [SerializeField] StageBlock[] block;

        [SerializeField]
        Animation animation;
        /// <summary>
        /// Filled in Awake in the order the Animation enumerates its states, so animIndex values in
        /// Open and Close refer to that order.
        /// </summary>
        string[] clipNames;

        [SerializeField]
        Animation[] animations;
        [SerializeField]
        string[] animationClipNames;

        [SerializeField]
        string[] obstacleSEName;

        float scale;

        /// <summary>
        /// Pairs a path number with an index into the obstacle animations, as used by
        /// OpenObstacleAnimation and CloseObstacleAnimation.
        /// </summary>
        [System.Serializable]
        public class PathObstacle
        {
            public int pathNo;
            public int obstacleAnimNo;
        }
        [SerializeField]
        public PathObstacle[] pathObstacle;

        protected override void Awake()
        {
            base.Awake();

            // The single Animation takes priority, and clipNames is only built in this branch, so
            // the array path never reads it.
            if (animation != null)
            {
                animation.playAutomatically = false;
                animation.Stop();
                clipNames = new string[animation.GetClipCount()];
                var i = 0;
                foreach (AnimationState state in animation)
                {
                    Debug.Log("anim[" + i + "]:" + state.name);
                    clipNames[i] = state.name;
                    i++;
                }
            }
            else if (animations != null)
            {
                Debug.Log("Load animations");
                for (int i = 0; i < animations.Length; i++)
                {
                    animations[i].playAutomatically = false;
                    animations[i].Stop();
                }
            }

            // Only the X component of the local scale is kept, read once here, so later scale
            // changes are not reflected by GetScale.
            scale = gameObject.transform.localScale.x;
        }

        public StageModel GetModel(int modelIndex)
        {
            // A null or empty array, or an index at or past the end, logs an error and returns
            // null instead of throwing.
            if (model == null || model.Length == 0 || model.Length <= modelIndex)
            {
                Debug.LogError(" Model array index is INVALID: model index " + modelIndex);
                return null;
            }
            return model[modelIndex];
        }

        public StageBlock GetBlock(int index)
        {
            // Indexes the array directly with no check, so an index outside the array throws.
            return block[index];
        }

        public float GetScale() { return scale; }

        public void OpenObstacleAnimation(int animIndex = 0)
        {
            // With neither animation source assigned the call returns before any sound is chosen,
            // so nothing plays at all.
            if (animation == null && animations == null) return;

            var seName = "SE_DOOR_OPEN";
            // Falls back to the default door sound unless obstacleSEName has an entry at
            // animIndex.
            if (obstacleSEName != null && animIndex < obstacleSEName.Length) seName = obstacleSEName[animIndex];

            if (animation != null)
            {
                // The index is clamped into the clip list: with three clips, animIndex 5 becomes 2
                // and animIndex -1 becomes 0.
                var idx = Mathf.Min(clipNames.Length - 1, animIndex);
                if (idx < 0) idx = 0;

                animation[clipNames[idx]].time = 0;
                // Speed is positive and scaled by the PropMoveSpeed setting, so the clip runs
                // forward from the start.
                animation[clipNames[idx]].speed = 1 * SilverSettings.PropMoveSpeed.GetSpeed();
                animation.Play(clipNames[idx]);
            }
            else
            {
                var idx = Mathf.Min(animations.Length - 1, animIndex);
                if (idx < 0) idx = 0;

                // Without explicit clip names each Animation plays its default clip; with them,
                // the name at the same clamped index is used.
                if (animationClipNames == null)
                {
                    animations[idx][animations[idx].clip.name].time = 0;
                    animations[idx][animations[idx].clip.name].speed = 1 * SilverSettings.PropMoveSpeed.GetSpeed();
                    animations[idx].Play(animations[idx].clip.name);
                }
                else
                {
                    animations[idx][animationClipNames[idx]].time = 0;
                    animations[idx][animationClipNames[idx]].speed = 1 * SilverSettings.PropMoveSpeed.GetSpeed();
                    animations[idx].Play(animationClipNames[idx]);
                }
            }

            // An entry equal to string.Empty plays no sound.
            if (seName != string.Empty) SoundPlayer.PlayOnceSE(seName, 1.0f, 1.0f);
        }

        public void WaitAnimation(System.Action onFinish)
        {
            // Stopping all coroutines first means an earlier pending wait on this component is
            // cancelled and its callback never runs.
            this.StopAllCoroutines();
            StartCoroutine(WaitAnim(onFinish));
        }

        IEnumerator WaitAnim(System.Action onFinish)
        {
            if (animation)
            {
                // Skips one frame before polling isPlaying, then checks again every frame until
                // the clip stops.
                yield return null;
                while (animation.isPlaying)
                {
                    yield return null;
                }
                onFinish();
            }
            else
            {
                // When only the animations array is used there is nothing to poll, so the callback
                // runs right away.
                onFinish();
            }
        }

        public void CloseObstacleAnimation(int animIndex = 0)
        {
            if (animation == null && animations == null) return;

            if (animation != null)
            {
                var idx = Mathf.Min(clipNames.Length - 1, animIndex);
                if (idx < 0) idx = 0;

                // Starting at the clip's length with negative speed plays it backward to the
                // start, undoing what Open played.
                animation[clipNames[idx]].time = animation[clipNames[idx]].length;
                animation[clipNames[idx]].speed = -1 * SilverSettings.PropMoveSpeed.GetSpeed();
                animation.Play(clipNames[idx]);
            }
            else
            {
                var idx = Mathf.Min(animations.Length - 1, animIndex);
                if (idx < 0) idx = 0;

                if (animationClipNames == null)
                {
                    animations[idx][animations[idx].clip.name].time = animations[idx][animations[idx].clip.name].length;
                    animations[idx][animations[idx].clip.name].speed = -1 * SilverSettings.PropMoveSpeed.GetSpeed();
                    animations[idx].Play(animations[idx].clip.name);
                }
                else
                {
                    animations[idx][animationClipNames[idx]].time = animations[idx][animationClipNames[idx]].length;
                    animations[idx][animationClipNames[idx]].speed = -1 * SilverSettings.PropMoveSpeed.GetSpeed();
                    animations[idx].Play(animationClipNames[idx]);
                }
            }
        }
    }
}
