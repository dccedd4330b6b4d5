// Stand-in for the Ultimate Mobile plug-in's mail sharing (UM_ShareUtility): a plain stand-in written
// from this project's call (UIMenu.ButtonSendMail), not the plug-in's code. It keeps the last mail.
using UnityEngine;

public class UM_Mail
{
	public string Body;
}

public static class UM_ShareUtility
{
	/// <summary>The last mail sent, or null.</summary>
	public static UM_Mail LastMail { get; private set; }

	static UM_ShareUtility()
	{
		UnityHost.OnReset += () => LastMail = null;
	}

	public static void SendMail(string subject, string body, string recipients)
	{
		Debug.Log("UM_ShareUtility: mail to " + recipients + ": " + subject);
		LastMail = new UM_Mail { Body = body };
	}
}
