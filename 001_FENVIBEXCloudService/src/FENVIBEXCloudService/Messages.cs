/*
 * Base message type and general messages: dialogs, keep-alive, logout, authentication, statistics,
 * news, notices, feedback and frame dumps, plus the plain News, Notice and Feedback records they
 * carry.
 */
using System;

namespace FENVIBEXCloudService
{
	/// <summary>
	/// ServiceClient writes and reads every message as this type, so the subclass travels through
	/// the TypeModel; each subclass inherits ResponseKey and Rank.
	/// </summary>
	public abstract class Message
	{
		public int ResponseKey;
		public int Rank;
	}

	public enum DialogModes
	{
		Info,
		Warning,
		Error
	}

	public class Dialog : Message
	{
		public string Message;
		public DialogModes Mode;
	}

	public class KeepAlive : Message
	{
	}

	public class Logout : Message
	{
	}

	/// <summary>
	/// One class holds both the credentials and the Success and AccountId fields.
	/// </summary>
	public class Authenticate : Message
	{
		public string Username;
		public string Password;
		public bool Success;
		public Guid AccountId;
	}

	public class StatisticsListing : Message
	{
		public int UsersOnline;
		public int UsersInQueue;
	}

	public class NewsListing : Message
	{
		public News[] News;
	}

	public class NoticeListing : Message
	{
		public Notice[] Notices;
	}

	public class FeedbackSubmit : Message
	{
		public Feedback Feedback;
	}

	public class FrameDump : Message
	{
		public Guid Game;
		public int Frame;
		public int FrameError;
		public byte[] Data;
		public string Username;
	}

	public class News
	{
		public string Body;
		public string Title;
		public string ImageUrl;
		public DateTime Timestamp;
	}

	public class Notice
	{
		public string Body;
		public DateTime Timestamp;
		public bool Hidden;
	}

	public class Feedback
	{
		public string Username;
		public string Category;
		public string Header;
		public string Message;
		public DateTime Timestamp;
	}
}
