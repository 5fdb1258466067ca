using UnityEngine;

namespace SolneVik
{
	/// <summary>
	/// ステージのモデル(キャラクター・動く物体)
	/// A block that plays motions (the clips of its Animation, by index) and is made of parts
	/// (models), each of which the scripts can show, move, turn, scale and colour on its own.
	/// </summary>
	public class StageModel : StageBlock
	{
		[SerializeField]
		private StageBlock[] models;

		[SerializeField]
		private Animation motion;
		private string[] motionNames;

		//再生中のモーション
		private string playingName;
		private float playingSpeed = 1f;

		protected override void Awake()
		{
			base.Awake();

			motion.playAutomatically = false;
			// Motion numbers follow the order of the clips in the Animation component.
			motionNames = new string[motion.GetClipCount()];
			var i = 0;
			foreach (AnimationState state in motion) {
				motionNames[i] = state.name;
				i++;
			}
		}

		//モーション再生
		public void MotionPlay(int animId, float speed)
		{
			playingName = motionNames[animId];
			playingSpeed = speed;
			motion[playingName].time = 0;
			motion[playingName].speed = speed;
			motion.Play(playingName);
		}

		//モーション停止
		public void MotionStop()
		{
			motion.Stop();
			playingName = null;
		}

		//モーション一時停止
		public void MotionPause(bool flag)
		{
			if (playingName == null) {
				return;
			}
			motion[playingName].speed = flag ? 0f : playingSpeed;
		}

		//障害物(扉など)としてのモーション再生
		public void MotionPlayObstacle()
		{
			// Plays the model's first motion at the movement speed, as the stage plays its obstacles.
			MotionPlay(0, SilverSettings.PropMoveSpeed.GetSpeed());
		}

		public void MotionSetModelFlag(int modelNo, bool flag)
		{
			models[modelNo].MotionSetFlag(flag);
		}

		public void MotionSetModelPos(int modelNo, Vector3 pos)
		{
			models[modelNo].MotionSetPos(pos);
		}

		public void MotionSetModelRot(int modelNo, Vector3 rot)
		{
			models[modelNo].transform.localRotation = Quaternion.Euler(rot.x, rot.y, rot.z);
		}

		public void MotionSetModelScale(int modelNo, Vector3 scale)
		{
			models[modelNo].transform.localScale = scale;
		}

		public void MotionSetModelColorFlag(int modelNo, ColorMode mode)
		{
			models[modelNo].SetColorFlag(mode);
		}

		public void MotionSetModelColor(int modelNo, Color32 color)
		{
			models[modelNo].SetColor(color);
		}

		public void MotionSetModelEmissionColor(int modelNo, Color32 color)
		{
			models[modelNo].SetEmissionColor(color);
		}
	}
}
