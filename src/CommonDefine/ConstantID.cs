namespace CommonDefine {
	/// <summary>
	/// Flag and value slots of the typhoon moves, under the names the floor scenes use; each stands
	/// for the SpeConst slot of the same meaning.
	/// </summary>
	public static class ConstantID {
		// values
		public const int FLAG_MV_NEXTNO = SpeConst.WORKNOWPROC;		// destination, by process number
		public const int FLAGV_NEXTNO_HOME = 2;						// FLAG_MV_NEXTNO: home (process 2)

		// flags
		public const int FLAG_MV_EVENT_TRANSITION = SpeConst.FLAG_3DEND_CHK1;
		public const int FLAG_MV_NEXTMOVE = SpeConst.FLAG_3DEND_CHK2;
		public const int FLAG_MV_HOME_TURNBACK = SpeConst.EV_FLAG2_5_KOU;
		public const int FLAG_SC_ST3_KAWADA_MEET = SpeConst.EV_FLAG2_5_CZ;
		public const int FLAG_SC_ST3_CHIZURU_MEET = SpeConst.EV_FLAG2_5_S1;
		public const int FLAG_SC_ST3_CHIZURU_MEET2 = SpeConst.EV_FLAG2_5_S2;
		public const int FLAG_SC_ST3_REFUSE_SOUGO = SpeConst.EV_FLAG2_5_M2;
	}
}
