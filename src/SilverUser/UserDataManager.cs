/*
 * Keeps the player's name and play time in static state and copies them to and from save records.
 * Play time is the seconds stored at the last SetPlayTime plus the seconds Unity has run since.
 */
using UnityEngine;

namespace SilverUser
{
    public static class UserName
    {
        public static string Value { get; private set; }

        public static void SetName(string name)
        {
            Value = name;
        }

        public class SaveData
        {
            public string userName = null;

            public void Save()
            {
                userName = UserName.Value;
            }

            public void Load()
            {
                UserName.Value = userName;
            }

            public string GetName()
            {
                return UserName.Value;
            }
        }
    }

    public static class UserPregress
    {
		// プレイ時間
        public static float time { get; private set; } = 0; // seconds

        private static float timeCountStart;
        /// <summary>
        /// For example, SetPlayTime(100) at Time.time 20, then a call at Time.time 50, returns 130.
        /// </summary>
        public static float GetPlayTime() => time + UnityEngine.Time.time - timeCountStart;
		public static void SetPlayTime(float t)
        {
            timeCountStart = UnityEngine.Time.time;
			time = t;
        }

		/// <summary>
		/// Restarts the count from now but keeps time as it is, and also resets the chapter
		/// manager.
		/// </summary>
		public static void Reset()
		{
            timeCountStart = UnityEngine.Time.time;
			SilverChapter.ChapterManager.Reset();
		}

		public class SaveData
		{
            public float t = 0;

            public void Save()
            {
				t = UserPregress.GetPlayTime();
            }

            public void Load()
            {
				UserPregress.SetPlayTime(t);
            }
		}
    }
}
