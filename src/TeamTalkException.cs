using System;

namespace teamtalkclient
{
	/// <summary>Exception type thrown when an error has occurred in TeamTalk class.
	/// </summary>
	public class TeamTalkException : System.Exception
	{
		/// <summary>
		/// Constructor which takes a string as argument informing
		/// what caused the exception.
		/// </summary>
		public TeamTalkException(string szMsg):base(szMsg)
		{
		}
	}
}
