/*
 * Serializes and deserializes FENVIBEXCloudService message objects using protobuf-net's
 * ProtoReader and ProtoWriter, as static routines on the ZalmeVex type model. The Message reader
 * handles the inheritance tree. It reads base fields 1 and 2 directly. Each listed field number
 * from 100 up wraps one derived message's data in a nested sub-item, which goes to that type's own
 * Read overload, and the result replaces the object being built. The derived readers create their
 * instance lazily, register it with NoteObject and skip unknown fields. The writers emit only
 * non-default fields, reject runtime subclasses of the declared type, and use the same field
 * numbers and enum codes as the matching readers.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

using FENVIBEXCloudService;


public sealed partial class ZalmeVex : TypeModel
{
	/// <summary>
	/// Reads a Message whose concrete class is chosen by the wire data: the field number of a
	/// nested sub-item selects the derived class. value is the instance to fill, or null. The
	/// returned reference may be a different, derived instance from the one passed in, so callers
	/// must use the return value rather than their original reference.
	/// </summary>
	private static FENVIBEXCloudService.Message Read(FENVIBEXCloudService.Message value, ProtoReader proReader)
	{
		int field;
		// ReadFieldHeader returns the next field number, and 0 at the end of the current message
		// or sub-item, which ends the loop. Fields are handled in whatever order they arrive, and
		// a repeated scalar field overwrites the earlier value.
		while ((field = proReader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field == 2)
				{
					// Message is not constructed here. So a Rank (field 2, Int32 varint) arriving
					// while no instance exists raises the cannot-create error. Base fields can
					// only be set once a caller-supplied or derived instance exists.
					if (value == null)
					{
						TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.Message));
						value = null;
					}
					value.Rank = proReader.ReadInt32();
				}
				else if (field == 100)
				{
					// An existing instance of another class is converted. A new Dialog is created
					// and registered with the reader, and ProtoReader.Merge carries the old
					// object's values over to it and returns it. When value is null, the cast
					// below yields null and the Dialog reader creates the object itself.
					if (value != null && !(value is FENVIBEXCloudService.Dialog))
					{
						FENVIBEXCloudService.Dialog dialog = new FENVIBEXCloudService.Dialog();
						ProtoReader.NoteObject(dialog, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, dialog);
					}
					FENVIBEXCloudService.Dialog dialogValue = (FENVIBEXCloudService.Dialog)value;
					// StartSubItem limits reading to the length-prefixed body of field 100, so the
					// nested Read stops at that body's end. EndSubItem must follow with the same
					// token to restore the outer position before the loop reads the next base
					// field.
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					// Assigning the result back means later base fields land on the Dialog
					// instance. Example: with value null and the stream [field 100 {field 1 =
					// "x"}, field 1 = 7], this branch yields a new Dialog whose Message is "x".
					// The field-1 branch then sets its ResponseKey to 7.
					value = Read(dialogValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 200)
				{
					// Same convert-then-delegate pattern as the Dialog branch, keyed by 200 for
					// KeepAlive. Every branch from here through 4400 repeats it, each with its own
					// field number and derived class.
					if (value != null && !(value is FENVIBEXCloudService.KeepAlive))
					{
						FENVIBEXCloudService.KeepAlive keepAlive = new FENVIBEXCloudService.KeepAlive();
						ProtoReader.NoteObject(keepAlive, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, keepAlive);
					}
					FENVIBEXCloudService.KeepAlive keepAliveValue = (FENVIBEXCloudService.KeepAlive)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(keepAliveValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 300)
				{
					if (value != null && !(value is FENVIBEXCloudService.Authenticate))
					{
						FENVIBEXCloudService.Authenticate authenticate = new FENVIBEXCloudService.Authenticate();
						ProtoReader.NoteObject(authenticate, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, authenticate);
					}
					FENVIBEXCloudService.Authenticate authenticateValue = (FENVIBEXCloudService.Authenticate)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(authenticateValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 400)
				{
					if (value != null && !(value is FENVIBEXCloudService.NewsListing))
					{
						FENVIBEXCloudService.NewsListing newsListing = new FENVIBEXCloudService.NewsListing();
						ProtoReader.NoteObject(newsListing, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, newsListing);
					}
					FENVIBEXCloudService.NewsListing newsListingValue = (FENVIBEXCloudService.NewsListing)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(newsListingValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 500)
				{
					if (value != null && !(value is FENVIBEXCloudService.NoticeListing))
					{
						FENVIBEXCloudService.NoticeListing noticeListing = new FENVIBEXCloudService.NoticeListing();
						ProtoReader.NoteObject(noticeListing, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, noticeListing);
					}
					FENVIBEXCloudService.NoticeListing noticeListingValue = (FENVIBEXCloudService.NoticeListing)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(noticeListingValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 600)
				{
					if (value != null && !(value is FENVIBEXCloudService.FeedbackSubmit))
					{
						FENVIBEXCloudService.FeedbackSubmit feedbackSubmit = new FENVIBEXCloudService.FeedbackSubmit();
						ProtoReader.NoteObject(feedbackSubmit, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, feedbackSubmit);
					}
					FENVIBEXCloudService.FeedbackSubmit feedbackSubmitValue = (FENVIBEXCloudService.FeedbackSubmit)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(feedbackSubmitValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 700)
				{
					if (value != null && !(value is FENVIBEXCloudService.StatisticsListing))
					{
						FENVIBEXCloudService.StatisticsListing statisticsListing = new FENVIBEXCloudService.StatisticsListing();
						ProtoReader.NoteObject(statisticsListing, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, statisticsListing);
					}
					FENVIBEXCloudService.StatisticsListing statisticsListingValue = (FENVIBEXCloudService.StatisticsListing)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(statisticsListingValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 800)
				{
					if (value != null && !(value is FENVIBEXCloudService.FrameDump))
					{
						FENVIBEXCloudService.FrameDump frameDump = new FENVIBEXCloudService.FrameDump();
						ProtoReader.NoteObject(frameDump, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, frameDump);
					}
					FENVIBEXCloudService.FrameDump frameDumpValue = (FENVIBEXCloudService.FrameDump)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(frameDumpValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 900)
				{
					if (value != null && !(value is FENVIBEXCloudService.Logout))
					{
						FENVIBEXCloudService.Logout logout = new FENVIBEXCloudService.Logout();
						ProtoReader.NoteObject(logout, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, logout);
					}
					FENVIBEXCloudService.Logout logoutValue = (FENVIBEXCloudService.Logout)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(logoutValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 2100)
				{
					// Field numbers jump from 900 to 2100 and from 2600 to 3400. Only the listed
					// numbers map to derived classes, and any other number reaches the skip branch
					// at the end.
					if (value != null && !(value is FENVIBEXCloudService.FriendList))
					{
						FENVIBEXCloudService.FriendList friendList = new FENVIBEXCloudService.FriendList();
						ProtoReader.NoteObject(friendList, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, friendList);
					}
					FENVIBEXCloudService.FriendList friendListValue = (FENVIBEXCloudService.FriendList)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(friendListValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 2200)
				{
					if (value != null && !(value is FENVIBEXCloudService.FriendListStatus))
					{
						FENVIBEXCloudService.FriendListStatus friendListStatus = new FENVIBEXCloudService.FriendListStatus();
						ProtoReader.NoteObject(friendListStatus, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, friendListStatus);
					}
					FENVIBEXCloudService.FriendListStatus friendListStatusValue = (FENVIBEXCloudService.FriendListStatus)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(friendListStatusValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 2300)
				{
					if (value != null && !(value is FENVIBEXCloudService.FriendListInvites))
					{
						FENVIBEXCloudService.FriendListInvites friendListInvites = new FENVIBEXCloudService.FriendListInvites();
						ProtoReader.NoteObject(friendListInvites, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, friendListInvites);
					}
					FENVIBEXCloudService.FriendListInvites friendListInvitesValue = (FENVIBEXCloudService.FriendListInvites)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(friendListInvitesValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 2400)
				{
					if (value != null && !(value is FENVIBEXCloudService.FriendListRequest))
					{
						FENVIBEXCloudService.FriendListRequest friendListRequest = new FENVIBEXCloudService.FriendListRequest();
						ProtoReader.NoteObject(friendListRequest, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, friendListRequest);
					}
					FENVIBEXCloudService.FriendListRequest friendListRequestValue = (FENVIBEXCloudService.FriendListRequest)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(friendListRequestValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 2500)
				{
					if (value != null && !(value is FENVIBEXCloudService.FriendWhisper))
					{
						FENVIBEXCloudService.FriendWhisper friendWhisper = new FENVIBEXCloudService.FriendWhisper();
						ProtoReader.NoteObject(friendWhisper, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, friendWhisper);
					}
					FENVIBEXCloudService.FriendWhisper friendWhisperValue = (FENVIBEXCloudService.FriendWhisper)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(friendWhisperValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 2600)
				{
					if (value != null && !(value is FENVIBEXCloudService.FriendInvite))
					{
						FENVIBEXCloudService.FriendInvite friendInvite = new FENVIBEXCloudService.FriendInvite();
						ProtoReader.NoteObject(friendInvite, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, friendInvite);
					}
					FENVIBEXCloudService.FriendInvite friendInviteValue = (FENVIBEXCloudService.FriendInvite)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(friendInviteValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 3400)
				{
					// The matchmaking classes occupy 3400 through 4400 in steps of 100, each
					// handled exactly like the branches above.
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingSoloStart))
					{
						FENVIBEXCloudService.MatchmakingSoloStart matchmakingSoloStart = new FENVIBEXCloudService.MatchmakingSoloStart();
						ProtoReader.NoteObject(matchmakingSoloStart, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingSoloStart);
					}
					FENVIBEXCloudService.MatchmakingSoloStart matchmakingSoloStartValue = (FENVIBEXCloudService.MatchmakingSoloStart)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingSoloStartValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 3500)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingCancel))
					{
						FENVIBEXCloudService.MatchmakingCancel matchmakingCancel = new FENVIBEXCloudService.MatchmakingCancel();
						ProtoReader.NoteObject(matchmakingCancel, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingCancel);
					}
					FENVIBEXCloudService.MatchmakingCancel matchmakingCancelValue = (FENVIBEXCloudService.MatchmakingCancel)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingCancelValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 3600)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingStatus))
					{
						FENVIBEXCloudService.MatchmakingStatus matchmakingStatus = new FENVIBEXCloudService.MatchmakingStatus();
						ProtoReader.NoteObject(matchmakingStatus, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingStatus);
					}
					FENVIBEXCloudService.MatchmakingStatus matchmakingStatusValue = (FENVIBEXCloudService.MatchmakingStatus)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingStatusValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 3700)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingReconnectBegin))
					{
						FENVIBEXCloudService.MatchmakingReconnectBegin matchmakingReconnectBegin = new FENVIBEXCloudService.MatchmakingReconnectBegin();
						ProtoReader.NoteObject(matchmakingReconnectBegin, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingReconnectBegin);
					}
					FENVIBEXCloudService.MatchmakingReconnectBegin matchmakingReconnectBeginValue = (FENVIBEXCloudService.MatchmakingReconnectBegin)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingReconnectBeginValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 3800)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingReconnectEnd))
					{
						FENVIBEXCloudService.MatchmakingReconnectEnd matchmakingReconnectEnd = new FENVIBEXCloudService.MatchmakingReconnectEnd();
						ProtoReader.NoteObject(matchmakingReconnectEnd, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingReconnectEnd);
					}
					FENVIBEXCloudService.MatchmakingReconnectEnd matchmakingReconnectEndValue = (FENVIBEXCloudService.MatchmakingReconnectEnd)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingReconnectEndValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 3900)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingGroupCreate))
					{
						FENVIBEXCloudService.MatchmakingGroupCreate matchmakingGroupCreate = new FENVIBEXCloudService.MatchmakingGroupCreate();
						ProtoReader.NoteObject(matchmakingGroupCreate, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingGroupCreate);
					}
					FENVIBEXCloudService.MatchmakingGroupCreate matchmakingGroupCreateValue = (FENVIBEXCloudService.MatchmakingGroupCreate)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingGroupCreateValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 4000)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingGroupJoin))
					{
						FENVIBEXCloudService.MatchmakingGroupJoin matchmakingGroupJoin = new FENVIBEXCloudService.MatchmakingGroupJoin();
						ProtoReader.NoteObject(matchmakingGroupJoin, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingGroupJoin);
					}
					FENVIBEXCloudService.MatchmakingGroupJoin matchmakingGroupJoinValue = (FENVIBEXCloudService.MatchmakingGroupJoin)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingGroupJoinValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 4100)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingGroupLeave))
					{
						FENVIBEXCloudService.MatchmakingGroupLeave matchmakingGroupLeave = new FENVIBEXCloudService.MatchmakingGroupLeave();
						ProtoReader.NoteObject(matchmakingGroupLeave, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingGroupLeave);
					}
					FENVIBEXCloudService.MatchmakingGroupLeave matchmakingGroupLeaveValue = (FENVIBEXCloudService.MatchmakingGroupLeave)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingGroupLeaveValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 4200)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingGroupStart))
					{
						FENVIBEXCloudService.MatchmakingGroupStart matchmakingGroupStart = new FENVIBEXCloudService.MatchmakingGroupStart();
						ProtoReader.NoteObject(matchmakingGroupStart, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingGroupStart);
					}
					FENVIBEXCloudService.MatchmakingGroupStart matchmakingGroupStartValue = (FENVIBEXCloudService.MatchmakingGroupStart)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingGroupStartValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 4300)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingGroupInvite))
					{
						FENVIBEXCloudService.MatchmakingGroupInvite matchmakingGroupInvite = new FENVIBEXCloudService.MatchmakingGroupInvite();
						ProtoReader.NoteObject(matchmakingGroupInvite, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingGroupInvite);
					}
					FENVIBEXCloudService.MatchmakingGroupInvite matchmakingGroupInviteValue = (FENVIBEXCloudService.MatchmakingGroupInvite)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingGroupInviteValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 4400)
				{
					if (value != null && !(value is FENVIBEXCloudService.MatchmakingGroupUpdate))
					{
						FENVIBEXCloudService.MatchmakingGroupUpdate matchmakingGroupUpdate = new FENVIBEXCloudService.MatchmakingGroupUpdate();
						ProtoReader.NoteObject(matchmakingGroupUpdate, proReader);
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, matchmakingGroupUpdate);
					}
					FENVIBEXCloudService.MatchmakingGroupUpdate matchmakingGroupUpdateValue = (FENVIBEXCloudService.MatchmakingGroupUpdate)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(matchmakingGroupUpdateValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 5000)
				{
					// For LobbyMessage no instance is built during conversion: an existing object
					// of another class raises the cannot-create error instead. With value null,
					// the cast passes null on and the object comes from the LobbyMessage reader.
					if (value != null && !(value is FENVIBEXCloudService.LobbyMessage))
					{
						TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.LobbyMessage));
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, null);
					}
					FENVIBEXCloudService.LobbyMessage lobbyMessageValue = (FENVIBEXCloudService.LobbyMessage)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(lobbyMessageValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else if (field == 8000)
				{
					// ChatMessage is handled like LobbyMessage. The field is only readable into a
					// null value or into an object that already is a ChatMessage.
					if (value != null && !(value is FENVIBEXCloudService.ChatMessage))
					{
						TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.ChatMessage));
						value = (FENVIBEXCloudService.Message)ProtoReader.Merge(proReader, value, null);
					}
					FENVIBEXCloudService.ChatMessage chatMessageValue = (FENVIBEXCloudService.ChatMessage)value;
					SubItemToken token = ProtoReader.StartSubItem(proReader);
					value = Read(chatMessageValue, proReader);
					ProtoReader.EndSubItem(token, proReader);
				}
				else
				{
					// Unknown field numbers are skipped rather than rejected, so data carrying
					// fields this model does not know still reads. With no instance yet, the
					// cannot-create error is raised first.
					if (value == null)
					{
						TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.Message));
						value = null;
					}
					// SkipField consumes the field according to the wire type in its header, so
					// the next ReadFieldHeader starts at the following field.
					proReader.SkipField();
				}
			}
			else
			{
				if (value == null)
				{
					TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.Message));
					value = null;
				}
				// Field 1 is ResponseKey, read as an Int32 varint.
				value.ResponseKey = proReader.ReadInt32();
			}
		}
		// An empty body with no caller instance and no subtype field leaves nothing to return, so
		// the cannot-create error is raised rather than a null being handed back.
		if (value == null)
		{
			TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.Message));
			value = null;
		}
		return value;
	}

	/// <summary>
	/// Writes only Dialog's own fields, with no length prefix and no Message base fields. The
	/// Message reader expects Dialog data inside the sub-item of field 100, which matches this
	/// layout.
	/// </summary>
	private static void Write(FENVIBEXCloudService.Dialog dialog, ProtoWriter proWriter)
	{
		// Exact type check: a subclass of Dialog could carry state this writer does not emit, so
		// it is rejected instead of being silently written as a plain Dialog.
		if (dialog.GetType() != typeof(FENVIBEXCloudService.Dialog))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.Dialog), dialog.GetType());
		}
		string message = dialog.Message;
		// A null Message is omitted entirely, and the Dialog reader then leaves the Message
		// property of the object it fills untouched.
		if (message != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, proWriter);
			ProtoWriter.WriteString(message, proWriter);
		}
		DialogModes mode = dialog.Mode;
		// Info is not written, so an absent field 2 leaves Mode as the reading side's new Dialog
		// has it. Warning goes out as wire value 1 and Error as 2. Any other enum value, such as
		// an out-of-range integer cast to DialogModes, raises the enum error.
		if (mode != DialogModes.Info)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, proWriter);
			if (mode == DialogModes.Info)
			{
				ProtoWriter.WriteInt32(0, proWriter);
			}
			else if (mode == DialogModes.Warning)
			{
				ProtoWriter.WriteInt32(1, proWriter);
			}
			else if (mode == DialogModes.Error)
			{
				ProtoWriter.WriteInt32(2, proWriter);
			}
			else
			{
				ProtoWriter.ThrowEnumException(proWriter, mode);
			}
		}
	}

	/// <summary>
	/// Reads Dialog fields from the current sub-item into value. If value is null, it creates and
	/// registers a new Dialog on the first field. It returns the object it filled.
	/// </summary>
	private static FENVIBEXCloudService.Dialog Read(FENVIBEXCloudService.Dialog value, ProtoReader proReader)
	{
		int field;
		while ((field = proReader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field == 2)
				{
					if (value == null)
					{
						value = new FENVIBEXCloudService.Dialog();
						// NoteObject registers the new object with the reader right after
						// creation, before any of its fields are assigned.
						ProtoReader.NoteObject(value, proReader);
					}
					// Wire codes map back as 0 to Info, 1 to Warning and 2 to Error, the inverse
					// of the writer. A value such as 3 raises the enum error rather than storing
					// an undefined enum value.
					int wireMode = proReader.ReadInt32();
					FENVIBEXCloudService.DialogModes mode = default(FENVIBEXCloudService.DialogModes);
					if (wireMode == 0)
					{
						mode = FENVIBEXCloudService.DialogModes.Info;
					}
					else if (wireMode == 1)
					{
						mode = FENVIBEXCloudService.DialogModes.Warning;
					}
					else if (wireMode == 2)
					{
						mode = FENVIBEXCloudService.DialogModes.Error;
					}
					else
					{
						proReader.ThrowEnumException(typeof(FENVIBEXCloudService.DialogModes), wireMode);
					}
					value.Mode = mode;
				}
				else
				{
					// Unknown Dialog fields are skipped, but they still cause the instance to be
					// created first.
					if (value == null)
					{
						value = new FENVIBEXCloudService.Dialog();
						ProtoReader.NoteObject(value, proReader);
					}
					proReader.SkipField();
				}
			}
			else
			{
				if (value == null)
				{
					value = new FENVIBEXCloudService.Dialog();
					ProtoReader.NoteObject(value, proReader);
				}
				string message = proReader.ReadString();
				// A null string leaves any existing Message value in place.
				if (message != null)
				{
					value.Message = message;
				}
			}
		}
		// An empty sub-item still produces a Dialog with its default values, so this reader does
		// not return null.
		if (value == null)
		{
			value = new FENVIBEXCloudService.Dialog();
			ProtoReader.NoteObject(value, proReader);
		}
		return value;
	}

	/// <summary>
	/// KeepAlive has no fields of its own, so after the type check nothing is written and its
	/// sub-item body is empty.
	/// </summary>
	private static void Write(FENVIBEXCloudService.KeepAlive keepAlive, ProtoWriter proWriter)
	{
		if (keepAlive.GetType() != typeof(FENVIBEXCloudService.KeepAlive))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.KeepAlive), keepAlive.GetType());
		}
	}

	/// <summary>
	/// Every field inside a KeepAlive body is skipped, and an empty body still yields a new,
	/// registered instance. Example: a body holding field 5 = 1 creates the KeepAlive on that
	/// field, skips the field, and returns the instance.
	/// </summary>
	private static FENVIBEXCloudService.KeepAlive Read(FENVIBEXCloudService.KeepAlive value, ProtoReader proReader)
	{
		int field;
		while ((field = proReader.ReadFieldHeader()) > 0)
		{
			if (value == null)
			{
				value = new FENVIBEXCloudService.KeepAlive();
				ProtoReader.NoteObject(value, proReader);
			}
			proReader.SkipField();
		}
		if (value == null)
		{
			value = new FENVIBEXCloudService.KeepAlive();
			ProtoReader.NoteObject(value, proReader);
		}
		return value;
	}

	/// <summary>
	/// Writes each News entry of the array as a repeated field 1 in array order, after the same
	/// exact-type check used by the other writers.
	/// </summary>
	private static void Write(FENVIBEXCloudService.NewsListing newsListing, ProtoWriter proWriter)
	{
		if (newsListing.GetType() != typeof(FENVIBEXCloudService.NewsListing))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.NewsListing), newsListing.GetType());
		}
		FENVIBEXCloudService.News[] news = newsListing.News;
		// A null or empty array writes no field 1 at all.
		if (news != null)
		{
			for (int i = 0; i < news.Length; i++)
			{
				FENVIBEXCloudService.News item = news[i];
				// Null entries are skipped, so [a, null, b] produces only two field-1 records and
				// the null's position is not kept on the wire.
				if (item != null)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.String, proWriter);
					// StartSubItem reserves the length prefix for the nested News body, and
					// EndSubItem closes it with the same token. This lets the News Write overload
					// emit its fields without knowing their total size in advance.
					SubItemToken token = ProtoWriter.StartSubItem(item, proWriter);
					ZalmeVex.Write(item, proWriter);
					ProtoWriter.EndSubItem(token, proWriter);
				}
			}
		}
	}
}
