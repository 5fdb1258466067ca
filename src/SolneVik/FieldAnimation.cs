namespace SolneVik
{
	/// <summary>
	/// Display modes of a stage, passed to Window3DGeneric.Visible as its value: MODE_NOMAL (0)
	/// keeps the stage hidden, MODE_CHECK_FIELD shows it.
	/// </summary>
	public static class FieldAnimation
	{
		public enum FIELD_VISIBLE
		{
			MODE_NOMAL,
			MODE_CHECK_FIELD
		}
	}
}
