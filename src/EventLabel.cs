/// <summary>
/// The names RPAScript's contact routines give to RPAConst's events: C is the part (week), S the
/// day and D the scene of that day, T the state; _RPA is the PC, _RPA_LOGIN the aquarium and
/// _TEL_LOGIN the telephone.
/// </summary>
public static class EventLabel
{
	// PC
	public const int EL_C1S1D1_RPA = RPAConst.EV_D01S01_PC;
	/// <summary>
	/// Each label aliases the RPAConst event with matching numbers: week C and day S become the D
	/// number (C-1)*10+S, and the label's D becomes RPAConst's S, so EL_C1S1D3_RPA is EV_D01S03_PC
	/// and EL_C2S4D1_RPA is EV_D14S01_PC.
	/// </summary>
	public const int EL_C1S1D3_RPA = RPAConst.EV_D01S03_PC;
	public const int EL_C1S2D1_RPA = RPAConst.EV_D02S01_PC;
	public const int EL_C1S2D4_RPA = RPAConst.EV_D02S04_PC;
	public const int EL_C1S2D5_RPA = RPAConst.EV_D02S05_PC;
	public const int EL_C1S2D7_RPA = RPAConst.EV_D02S07_PC;
	public const int EL_C1S3D1_RPA = RPAConst.EV_D03S01_PC;
	public const int EL_C1S4D1T1_RPA = RPAConst.EV_D04S01_PC;
	public const int EL_C1S5D1T0_RPA = RPAConst.EV_D05S01_PC;
	public const int EL_C1S5D1T1_RPA = RPAConst.EV_D05S01_2_PC;
	public const int EL_C2S1D1_RPA = RPAConst.EV_D11S01_PC;
	/// <summary>
	/// For this day the T0 label takes the plain _PC constant and the label without T takes _PC2;
	/// C2S7 pairs _PC and _PC2 the same way, with T0 and T2.
	/// </summary>
	public const int EL_C2S2D1T0_RPA = RPAConst.EV_D12S01_PC;
	public const int EL_C2S2D1_RPA = RPAConst.EV_D12S01_PC2;
	public const int EL_C2S4D1_RPA = RPAConst.EV_D14S01_PC;
	public const int EL_C2S5D1_RPA = RPAConst.EV_D15S01_PC;
	/// <summary>
	/// The T3 state of C2S6 maps to a plain constant here, EV_D16S01_PC, while the aquarium and
	/// telephone groups give it their _0SUI2 and _0TEL2 variants.
	/// </summary>
	public const int EL_C2S6D1T3_RPA = RPAConst.EV_D16S01_PC;
	public const int EL_C2S7D1T0_RPA = RPAConst.EV_D17S01_PC;
	public const int EL_C2S7D1T2_RPA = RPAConst.EV_D17S01_PC2;

	// Aquarium
	public const int EL_C1S1D1T1_RPA_LOGIN = RPAConst.EV_D01S01_SUI;
	/// <summary>
	/// In the aquarium group a label without T takes the _0SUI constant and a T label takes the
	/// _SUI one, as EL_C1S1D1T1_RPA_LOGIN and this line show.
	/// </summary>
	public const int EL_C1S1D1_RPA_LOGIN = RPAConst.EV_D01S01_0SUI;
	public const int EL_C1S2D1_RPA_LOGIN = RPAConst.EV_D02S01_0SUI;
	public const int EL_C1S2D4T1_RPA_LOGIN = RPAConst.EV_D02S04_SUI;
	public const int EL_C1S2D4_RPA_LOGIN = RPAConst.EV_D02S04_0SUI;
	public const int EL_C1S2D5_RPA_LOGIN = RPAConst.EV_D02S05_0SUI;
	public const int EL_C1S3D1_RPA_LOGIN = RPAConst.EV_D03S01_0SUI;
	public const int EL_C1S4D1T0_RPA_LOGIN = RPAConst.EV_D04S01_SUI;
	public const int EL_C1S4D1_RPA_LOGIN = RPAConst.EV_D04S01_0SUI;
	/// <summary>
	/// C1S4D3 has only a label without T, yet it maps to _SUI rather than _0SUI; the telephone
	/// group does the same with EV_D04S03_TEL.
	/// </summary>
	public const int EL_C1S4D3_RPA_LOGIN = RPAConst.EV_D04S03_SUI;
	public const int EL_C1S5D1_RPA_LOGIN = RPAConst.EV_D05S01_0SUI;
	public const int EL_C2S1D1_RPA_LOGIN = RPAConst.EV_D11S01_0SUI;
	public const int EL_C2S2D1T2_RPA_LOGIN = RPAConst.EV_D12S01_SUI;
	public const int EL_C2S2D1_RPA_LOGIN = RPAConst.EV_D12S01_0SUI;
	public const int EL_C2S4D1_RPA_LOGIN = RPAConst.EV_D14S01_0SUI;
	public const int EL_C2S5D1_RPA_LOGIN = RPAConst.EV_D15S01_0SUI;
	public const int EL_C2S6D1T1_RPA_LOGIN = RPAConst.EV_D16S01_SUI;
	public const int EL_C2S6D1_RPA_LOGIN = RPAConst.EV_D16S01_0SUI;
	public const int EL_C2S6D1T3_RPA_LOGIN = RPAConst.EV_D16S01_0SUI2;
	public const int EL_C2S7D1T1_RPA_LOGIN = RPAConst.EV_D17S01_SUI;
	public const int EL_C2S7D1_RPA_LOGIN = RPAConst.EV_D17S01_0SUI;

	// Telephone
	public const int EL_C1S1D1_TEL_LOGIN = RPAConst.EV_D01S01_0TEL;
	/// <summary>
	/// Telephone labels keep the aquarium rule: _0TEL for a label without T and _TEL for a T state.
	/// </summary>
	public const int EL_C1S2D1_TEL_LOGIN = RPAConst.EV_D02S01_0TEL;
	public const int EL_C1S2D4_TEL_LOGIN = RPAConst.EV_D02S04_0TEL;
	public const int EL_C1S2D5_TEL_LOGIN = RPAConst.EV_D02S05_0TEL;
	public const int EL_C1S3D1_TEL_LOGIN = RPAConst.EV_D03S01_0TEL;
	public const int EL_C1S4D1T2_TEL_LOGIN = RPAConst.EV_D04S01_TEL;
	public const int EL_C1S4D1_TEL_LOGIN = RPAConst.EV_D04S01_0TEL;
	public const int EL_C1S4D3_TEL_LOGIN = RPAConst.EV_D04S03_TEL;
	public const int EL_C1S5D1_TEL_LOGIN = RPAConst.EV_D05S01_0TEL;
	public const int EL_C2S1D1_TEL_LOGIN = RPAConst.EV_D11S01_0TEL;
	public const int EL_C2S2D1T1_TEL_LOGIN = RPAConst.EV_D12S01_TEL;
	public const int EL_C2S2D1_TEL_LOGIN = RPAConst.EV_D12S01_0TEL;
	public const int EL_C2S4D1_TEL_LOGIN = RPAConst.EV_D14S01_0TEL;
	public const int EL_C2S5D1_TEL_LOGIN = RPAConst.EV_D15S01_0TEL;
	public const int EL_C2S6D1T2_TEL_LOGIN = RPAConst.EV_D16S01_TEL;
	public const int EL_C2S6D1T3_TEL_LOGIN = RPAConst.EV_D16S01_0TEL2;
	public const int EL_C2S6D1_TEL_LOGIN = RPAConst.EV_D16S01_0TEL;
	public const int EL_C2S7D1_TEL_LOGIN = RPAConst.EV_D17S01_0TEL;
}
