/// <summary>
/// Routines that RDEScript hands on to by name: each is the RDEConst number of the routine it
/// starts.
/// </summary>
public static class FUNCTION_LABEL
{
	public const int FUNCTION_0_42 = RDEConst.R1_SCENE8_2;
	public const int FUNCTION_0_43 = RDEConst.R1_SCENE8_3;
	public const int FUNCTION_0_44 = RDEConst.R1_START9;
}
