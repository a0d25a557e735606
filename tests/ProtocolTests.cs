/*
 * Round-trip tests for the protobuf-net model ZalmeVex over every concrete Message subtype found
 * in Message's assembly, plus four plain data types. Fill builds a sample object by recursion over
 * public fields, Write serializes it without a length prefix, Read deserializes, and Same compares
 * the two field by field. Messages are written and read as the base Message type, so the subtype
 * must be carried in the bytes. The last two tests feed bad values or hand-made bytes and expect
 * refusals.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using FENVIBEXCloudService;
using ProtoBuf;
using Xunit;

namespace Tests
{
	public class ProtocolTests
	{
		static readonly ZalmeVex Model = new ZalmeVex();
		static readonly Type[] Messages = typeof(Message).Assembly.GetTypes().Where(t => typeof(Message).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
		static readonly Type[] Plain = { typeof(CharacterStats), typeof(GameStats), typeof(MatchResult), typeof(LobbyGameResult) };
		/// <summary>
		/// Counter shared by the Fill calls of one test instance, so filled values differ; xUnit
		/// makes a new instance per test.
		/// </summary>
		int _n;

		static byte[] Write(object o, Type t)
		{
			var ms = new MemoryStream();
			// With PrefixStyle.None the output is the bare body, so two outputs can be joined into
			// one stream as the repeated-field test does.
			Model.SerializeWithLengthPrefix(ms, o, t, PrefixStyle.None, 0);
			return ms.ToArray();
		}

		static object Read(byte[] b, Type t) { return Model.Deserialize(new MemoryStream(b), null, t); }

		object Fill(Type t)
		{
			// Incremented first, so the first string filled is "s1" and the next int is 2.
			_n++;
			if (t == typeof(string)) return "s" + _n;
			if (t == typeof(int)) return _n;
			// Adds 2^40 so a long that were cut to 32 bits would read back different.
			if (t == typeof(long)) return (1L << 40) + _n;
			if (t == typeof(bool)) return true;
			if (t == typeof(Guid)) return Guid.NewGuid();
			if (t == typeof(DateTime)) return new DateTime(2020, 1, 2, 3, 4, _n % 60, DateTimeKind.Utc);
			if (t == typeof(byte[])) return new byte[] { 1, 2, (byte)_n };
			// Picks the last value Enum.GetValues returns, always a defined member.
			if (t.IsEnum) { var v = Enum.GetValues(t); return v.GetValue(v.Length - 1); }
			if (t.IsArray) { var a = Array.CreateInstance(t.GetElementType(), 2); a.SetValue(Fill(t.GetElementType()), 0); a.SetValue(Fill(t.GetElementType()), 1); return a; }
			// Any other type needs a parameterless constructor; only public instance fields are
			// filled.
			var o = Activator.CreateInstance(t);
			foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(o, Fill(f.FieldType));
			return o;
		}

		static void Same(object x, object y)
		{
			// Nulls, strings and value types compare with Equals; everything else by runtime type
			// and then recursion.
			if (x == null || y == null || x is string || x.GetType().IsValueType) { Assert.Equal(x, y); return; }
			Assert.Equal(x.GetType(), y.GetType());
			// Arrays and lists compare by count and element by element.
			if (x is IList a) { var b = (IList)y; Assert.Equal(a.Count, b.Count); for (int i = 0; i < a.Count; i++) Same(a[i], b[i]); return; }
			foreach (var f in x.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) Same(f.GetValue(x), f.GetValue(y));
		}

		[Fact]
		public void EveryMessageRoundTripsAsMessage()
		{
			foreach (var t in Messages)
			{
				var m = Fill(t);
				Same(m, Read(Write(m, typeof(Message)), typeof(Message)));
			}
			foreach (var t in Plain)
			{
				var o = Fill(t);
				Same(o, Read(Write(o, t), t));
			}
		}

		[Fact]
		public void AbsentFieldsReadAsDefaults()
		{
			foreach (var t in Messages)
			{
				var m = Activator.CreateInstance(t);
				// Default-constructed messages check that fields left at their defaults read back
				// equal.
				Same(m, Read(Write(m, typeof(Message)), typeof(Message)));
			}
		}

		[Fact]
		public void RepeatedFieldSplitInTwoRunsKeepsEveryElement()
		{
			foreach (var t in Messages.Concat(Plain))
				foreach (var f in t.GetFields().Where(f => f.FieldType.IsArray && f.FieldType != typeof(byte[])))
				{
					// two writes back to back: the reader meets the field again after other fields
					var w = typeof(Message).IsAssignableFrom(t) ? typeof(Message) : t;
					object x = Fill(t), y = Fill(t);
					var all = ((Array)f.GetValue(x)).Cast<object>().Concat(((Array)f.GetValue(y)).Cast<object>()).ToArray();
					// Reading two joined writes must give x's elements followed by y's, as
					// protobuf appends repeated fields met again.
					Same(all, ((Array)f.GetValue(Read(Write(x, w).Concat(Write(y, w)).ToArray(), w))).Cast<object>().ToArray());
				}
		}

		[Fact]
		public void UndefinedEnumNumberIsRefused()
		{
			// Seven is not a defined DialogModes value, so writing must throw.
			Assert.Throws<ProtoException>(() => Write(new Dialog { Mode = (DialogModes)7 }, typeof(Message)));
			var bytes = Write(new MatchmakingStatus { Status = AccountMatchmakingStatus.Reconnect }, typeof(Message));
			bytes[bytes.Length - 1] = 9; // the status number is the last byte
			Assert.Throws<ProtoException>(() => Read(bytes, typeof(Message)));
			Assert.Throws<ProtoException>(() => Read(new byte[] { 0x10, 5 }, typeof(FriendListStatus)));
		}

		[Fact]
		public void MessageOfUnknownSubtypeIsRefused()
		{
			Assert.Throws<ProtoException>(() => Read(new byte[] { 0xBA, 0x3E, 0 }, typeof(Message))); // field 999, empty
			// Unknown is not a registered subtype, so writing it as Message throws
			// InvalidOperationException.
			Assert.Throws<InvalidOperationException>(() => Write(new Unknown(), typeof(Message)));
		}

		class Unknown : Message { }
	}
}
