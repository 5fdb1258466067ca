/// <summary>
/// Routines that RSPScript hands on to by name: each is the RSPConst number of the routine it
/// starts. SC_32 only names the base of scene 32's four branches (SC_32+1 to +4), which
/// ScenarioThreadChapter maps to SC32_1 to SC32_4.
/// </summary>
public enum FUNC
{
	SC_32,
	SC_26 = RSPConst.R2_SCENE4_4,
	SC_33 = RSPConst.R2_START4,
	SCRTYBL = RSPConst.R2_SCENE6_3,
	RSP_VS02 = RSPConst.R2_START7,
}
