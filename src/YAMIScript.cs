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
	/// Mails first to last arrive on the desktop and are opened one after another; the menu is
	/// given back once the last has been read.
	/// </summary>
	private IEnumerator MailEvent(int first, int last)
	{
		SilverMenu.Menu.OperateDisableB(null);
		yield return null;
		
		DesktopManager.OpenB();
		yield return null;
		
		DesktopManager.SetRMailAutoDispFlag(true);
		DesktopManager.SetReceiveRMailNum(last);
		DesktopManager.RMailDblClickB();
		yield return null;
		
		for (int mail = first; mail <= last; mail++)
		{
			MailManager.DblClick(mail + YAMIConst.D_NUM);
			yield return null;
			
			while (ScriptManager.GetEventState(mail + YAMIConst.D_NUM))
			{
				yield return null;
			}
		}
		
		DesktopManager.SetRMailAutoDispFlag(false);
		DesktopManager.Close();
		yield return null;
		
		SilverMenu.Menu.OperateEnableB(null);
		yield return null;
	}
	
	/// <summary>
	/// Speaks the mail and marks its value slot as read.
	/// </summary>
	private IEnumerator Mail(int mail)
	{
		MessageWindowManager.Speak("MAIL_" + mail.ToString("000"));
		yield return null;
		
		FlagManager.SetValue(mail, 1);
		yield return null;
	}
}
