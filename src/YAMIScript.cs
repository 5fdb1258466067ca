using UnityEngine;
using System.Collections;
using SilverChapter;

public class YAMIScript : MonoBehaviour, ISilverChapter
{
	private void Awake()
	{
		MessageManager.LoadFromJson("YAMIMessage");
		
		Instantiate(Resources.Load("Chapter/YAMI_FaceManager", typeof(GameObject)) as GameObject);
		
		Instantiate(Resources.Load("Desktop/Mail/YAMI_MailManager", typeof(GameObject)) as GameObject);
		
		MailManager.SetDifferenceNum(YAMIConst.D_NUM);
		
		FlagManager.Init(YAMIConst.FLAG_NUM, YAMIConst.VALUE_NUM);
		
		Instantiate(Resources.Load("Chapter/PLAC_BG", typeof(GameObject)) as GameObject, Vector3.zero, Quaternion.identity);
		
		ScriptManager.AddFunc(START_EVENT, YAMIConst.START_EVENT);
		ScriptManager.AddFunc(COMPUTER, YAMIConst.COMPUTER);
		ScriptManager.AddFunc(MAIL_1, YAMIConst.MAIL_1);
		ScriptManager.AddFunc(MAIL_2, YAMIConst.MAIL_2);
		ScriptManager.AddFunc(MAIL_3, YAMIConst.MAIL_3);
		ScriptManager.AddFunc(MAIL_4, YAMIConst.MAIL_4);
		
		// Mail n is read under the id n + D_NUM, so the mail window's id minus D_NUM is its value
		// slot.
		for (int mail = YAMIConst.MAIL_001; mail <= YAMIConst.MAIL_020; mail++)
		{
			int num = mail;
			ScriptManager.AddFunc(() => Mail(num), num + YAMIConst.D_NUM);
		}
	}
	
	public void Launch()
	{
		ScriptManager.ExecFunc(YAMIConst.START_EVENT);
	}
	
	public IEnumerator START_EVENT()
	{
		SystemWindowManager.ScreenFadeInB();
		yield return null;
		
		ScriptManager.ExecFunc(YAMIConst.MAIL_1);
		yield return null;
	}
	
	/// <summary>
	/// The computer starts the next mail event whose mails are unread, and ends the chapter once
	/// all twenty have been read.
	/// </summary>
	public IEnumerator COMPUTER()
	{
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		
		if (FlagManager.GetValue(YAMIConst.MAIL_005) == 0)
		{
			ScriptManager.ExecFunc(YAMIConst.MAIL_1);
		}
		else if (FlagManager.GetValue(YAMIConst.MAIL_010) == 0)
		{
			ScriptManager.ExecFunc(YAMIConst.MAIL_2);
		}
		else if (FlagManager.GetValue(YAMIConst.MAIL_015) == 0)
		{
			ScriptManager.ExecFunc(YAMIConst.MAIL_3);
		}
		else if (FlagManager.GetValue(YAMIConst.MAIL_020) == 0)
		{
			ScriptManager.ExecFunc(YAMIConst.MAIL_4);
		}
		else
		{
			SystemWindowManager.ChapterEnd();
			yield return null;
			
			ChapterManager.ScenarioClear();
		}
		yield return null;
	}
	
	public IEnumerator MAIL_1()
	{
		return MailEvent(YAMIConst.MAIL_001, YAMIConst.MAIL_005);
	}
	
	public IEnumerator MAIL_2()
	{
		return MailEvent(YAMIConst.MAIL_006, YAMIConst.MAIL_010);
	}
	
	public IEnumerator MAIL_3()
	{
		return MailEvent(YAMIConst.MAIL_011, YAMIConst.MAIL_015);
	}
	
	public IEnumerator MAIL_4()
	{
		return MailEvent(YAMIConst.MAIL_016, YAMIConst.MAIL_020);
	}
	
	/// <summary>
	/// Mails first to last arrive on the desktop, at most four at a time (the most the mail list
	/// slides in at once), and are opened one after another; then the computer goes on to the next
	/// mails.
	/// </summary>
	private IEnumerator MailEvent(int first, int last)
	{
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		
		DesktopManager.OpenB();
		yield return null;
		
		DesktopManager.SetRMailAutoDispFlag(true);
		for (int mail = first; mail <= last; mail++)
		{
			if ((mail - first) % 4 == 0)
			{
				DesktopManager.SetReceiveRMailNum(Mathf.Min(4, last - mail + 1));
				if (mail == first)
				{
					DesktopManager.RMailDblClickB();
				}
				else
				{
					DesktopManager.RMailItemRenew();
				}
				yield return null;
			}
			
			MailManager.DblClick(mail + YAMIConst.D_NUM);
			yield return null;
			
			while (ScriptManager.GetEventState(mail + YAMIConst.D_NUM))
			{
				yield return null;
			}
		}
		
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.RMailCloseB();
		yield return null;
		
		ScriptManager.ExecFunc(YAMIConst.COMPUTER);
		yield return null;
	}
	
	/// <summary>
	/// Speaks the mail. Its value slot is the mail's own (LvNum in the mail list), which the mail
	/// window sets to 1 when the mail arrives and to 2 when it is opened.
	/// </summary>
	private IEnumerator Mail(int mail)
	{
		MessageWindowManager.Speak("MAIL_" + mail.ToString("000"));
		yield return null;
	}
}
