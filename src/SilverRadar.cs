using UnityEngine;
using UnityEngine.UI;

namespace SilverRadar
{
	public class RadarDirection
	{
		/// <summary>
		/// The heading the arrow points to, in the camera's direction order (0 north to 3 west).
		/// </summary>
		public enum Direction
		{
			DIR_NORTH = 0,
			DIR_EAST,
			DIR_SOUTH,
			DIR_WEST,
		}
	}

	/// <summary>
	/// The radar of the woods operation: a film window with a dot for each tracked person and an
	/// arrow for the heading to take. Slot 0 is the player, drawn at the centre; the radar position
	/// shifts every other dot, so a dot shows at its own position plus the radar position. A dot
	/// given a new position with MovePointPosition walks there at its speed in field units per
	/// second.
	/// </summary>
	public class Radar : MonoBehaviour
	{
		private const float SIZE = 96f;
		private const float UNIT = 2f;
		private const float DOT = 4f;

		private class RadarPoint
		{
			public Image image;
			public Vector2 position;
			public Vector2 target;
			public float speed;
		}

		private FilmWindowBase window;
		private RectTransform field;
		private Image arrow;
		private RadarPoint[] points = new RadarPoint[0];
		private Vector2 radarPos;

		public static Radar BuildInstance()
		{
			FilmWindowBase window = FilmWindowBase.BuildInstance();
			if (FilmWindowManager.Instance != null)
			{
				window.transform.SetParent(FilmWindowManager.Instance.transform, false);
			}
			window._SetWH(SIZE, SIZE);
			Radar radar = window.gameObject.AddComponent<Radar>();
			radar.window = window;
			radar.field = new GameObject("Field").AddComponent<RectTransform>();
			window.AddChild(radar.field);
			radar.arrow = new GameObject("Arrow").AddComponent<Image>();
			radar.arrow.rectTransform.SetParent(window.GetChildRectTrans(), false);
			radar.arrow.rectTransform.sizeDelta = new Vector2(DOT, DOT * 3f);
			radar.arrow.enabled = false;
			return radar;
		}

		public void Open()
		{
			StartCoroutine(window._Open());
		}

		public void Active(bool flag)
		{
			window.Active(flag);
		}

		public void Unload()
		{
			if (FilmWindowManager.Instance != null)
			{
				FilmWindowManager.Close(window);
			}
			Destroy(gameObject);
		}

		/// <summary>
		/// Builds count dots, all hidden at the origin; slot 0 stays shown as the player.
		/// </summary>
		public void InitPoints(int count)
		{
			points = new RadarPoint[count];
			for (int i = 0; i < count; i++)
			{
				RadarPoint point = new RadarPoint();
				point.image = new GameObject("Point" + i).AddComponent<Image>();
				point.image.rectTransform.SetParent(i == 0 ? window.GetChildRectTrans() : field, false);
				point.image.rectTransform.sizeDelta = new Vector2(DOT, DOT);
				point.image.enabled = (i == 0);
				points[i] = point;
			}
		}

		public void SetPointColor(int index, Color32 color)
		{
			points[index].image.color = color;
		}

		public void SetPointDisp(int index, bool disp)
		{
			points[index].image.enabled = disp;
		}

		public void SetPointSpeed(int index, int speed)
		{
			points[index].speed = speed;
		}

		/// <summary>
		/// Puts the dot there at once and ends any walk it was on.
		/// </summary>
		public void SetPointPosition(int index, int x, int y)
		{
			RadarPoint point = points[index];
			point.position = new Vector2(x, y);
			point.target = point.position;
			Place(point);
		}

		public void MovePointPosition(int index, int x, int y)
		{
			points[index].target = new Vector2(x, y);
		}

		public bool PointIsMoving(int index)
		{
			return points[index].position != points[index].target;
		}

		public void SetRadarPos(int x, int y)
		{
			radarPos = new Vector2(x, y);
			field.anchoredPosition = new Vector2(radarPos.x, -radarPos.y) * UNIT;
		}

		public void SetDirection(RadarDirection.Direction direction)
		{
			arrow.rectTransform.localRotation = Quaternion.Euler(0f, 0f, -90f * (int)direction);
			arrow.enabled = true;
		}

		public void SetDirectionActive(bool flag)
		{
			arrow.enabled = flag;
		}

		private void Update()
		{
			for (int i = 0; i < points.Length; i++)
			{
				RadarPoint point = points[i];
				if (point.position != point.target)
				{
					Vector2 way = point.target - point.position;
					float step = point.speed * Time.deltaTime;
					point.position = (way.magnitude <= step) ? point.target : point.position + way.normalized * step;
					Place(point);
				}
			}
		}

		private void Place(RadarPoint point)
		{
			point.image.rectTransform.anchoredPosition = new Vector2(point.position.x, -point.position.y) * UNIT;
		}
	}
}
