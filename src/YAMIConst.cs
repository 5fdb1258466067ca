/*
 * Event codes 0 to 5, one flag index with FLAG_NUM 1, and mail indices 1 to 20; the work range
 * VALUE_NUM 21 leaves index 0 without a mail name.
 */
using UnityEngine;

public static class YAMIConst
{
	public const int START_EVENT = 0;
	public const int COMPUTER = 1;
	public const int MAIL_1 = 2;
	public const int MAIL_2 = 3;
	public const int MAIL_3 = 4;
	public const int MAIL_4 = 5;
	
	public const int PLANE_MOVE = 0;
	public const int FLAG_NUM = 1;
	
	public const int MAIL_001 = 1;
	public const int MAIL_002 = 2;
	public const int MAIL_003 = 3;
	public const int MAIL_004 = 4;
	public const int MAIL_005 = 5;
	public const int MAIL_006 = 6;
	public const int MAIL_007 = 7;
	public const int MAIL_008 = 8;
	public const int MAIL_009 = 9;
	public const int MAIL_010 = 10;
	public const int MAIL_011 = 11;
	public const int MAIL_012 = 12;
	public const int MAIL_013 = 13;
	public const int MAIL_014 = 14;
	public const int MAIL_015 = 15;
	public const int MAIL_016 = 16;
	public const int MAIL_017 = 17;
	public const int MAIL_018 = 18;
	public const int MAIL_019 = 19;
	public const int MAIL_020 = 20;

	public const int VALUE_NUM = 21;
	/// <summary>
	/// Equals MAIL_020, 20, which is the number of mails and one less than VALUE_NUM.
	/// </summary>
	public const int D_NUM = MAIL_020;

	
}
