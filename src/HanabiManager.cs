using UnityEngine;

/// <summary>
/// The fireworks DesktopManager.TaskHanabi puts over the desktop. Its particle systems start with
/// it, and it counts as alive until its play time has passed, which GetHanabiState reports.
/// </summary>
public class HanabiManager : MonoBehaviour
{
	[SerializeField] private ParticleSystem[] particles;
	// 打ち上げ時間(秒)
	[SerializeField] private float playTime;

	private float time;

	void Start()
	{
		time = 0f;
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].Play();
		}
	}

	void Update()
	{
		time += Time.deltaTime;
	}

	public bool IsAlive()
	{
		return time < playTime;
	}
}
