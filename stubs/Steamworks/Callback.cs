// Stands in for Steamworks.NET: Callback<T>, a handler that SteamAPI.RunCallbacks calls with each result of type T.
namespace Steamworks
{
	public sealed class Callback<T> : Callback where T : struct
	{
		public delegate void DispatchDelegate(T param);

		readonly DispatchDelegate m_Func;

		public static Callback<T> Create(DispatchDelegate func)
		{
			return new Callback<T>(func);
		}

		public Callback(DispatchDelegate func)
		{
			m_Func = func;
			SteamAPI.Register(this);
		}

		internal override void OnRunCallback(object result)
		{
			if (result is T param)
			{
				m_Func(param);
			}
		}
	}
}
