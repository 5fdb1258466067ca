/// <summary>
/// The sound events that the BGM's text events carry (SmfLite reads each text as a byte number).
/// Dec_BackGround maps EV_BOXON1..EV_BOXON16 to its 16 split boxes, so those values run in order.
/// 0 is left out because a text that is not a number reads as 0.
/// </summary>
public enum BGM_EVENT : byte
{
	EV_BOU = 1,		// frame stretch, size 16
	EV_BOU_KYO,		// frame stretch, size 32
	EV_BOU_SUI,		// frame stretch, size 64
	EV_ZOOM,		// nested frames zooming down
	EV_UTSULI,		// faint fill of the frame
	EV_CBOX,		// frame splits into 16 boxes
	EV_DANKI,		// the 16 boxes join again
	EV_BOXON1,
	EV_BOXON2,
	EV_BOXON3,
	EV_BOXON4,
	EV_BOXON5,
	EV_BOXON6,
	EV_BOXON7,
	EV_BOXON8,
	EV_BOXON9,
	EV_BOXON10,
	EV_BOXON11,
	EV_BOXON12,
	EV_BOXON13,
	EV_BOXON14,
	EV_BOXON15,
	EV_BOXON16,
}
