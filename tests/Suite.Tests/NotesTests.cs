/*
 * Exercises ShowNotes' private note-gathering methods directly against the seeded CRM data. The
 * constructor sets the page's private serviceWrapper by reflection, and xunit builds a new
 * instance for each test, so every test gets its own page and wrapper. Notes() joins a record's
 * own notes with those of the records below it, then leaves the final order to SortNotes.
 */
using System;
using System.Collections;
using System.Reflection;
using BeyondNotes;
using Xunit;

namespace Suite.Tests
{
	/// <summary>
	/// The notes page's own methods behind the licence check, with its CRM service set as its
	/// Page_Load sets it.
	/// </summary>
	[Collection("stack")]
	public class NotesTests
	{
		private const string Contoso = "a0000000-0000-0000-0000-00000000000e";
		private readonly ShowNotes page = new ShowNotes();

		public NotesTests()
		{
			typeof(ShowNotes).GetField("serviceWrapper", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, Stack.Wrapper());
		}

		private object Call(string method, params object[] args)
		{
			// Only instance non-public methods are found. An exception thrown by the page's method
			// comes back wrapped in TargetInvocationException.
			return typeof(ShowNotes).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, args);
		}

		/// <summary>
		/// The notes of a record and of everything below it, newest first, as Page_Load gathers them.
		/// </summary>
		private ArrayList Notes(string id, ShowNotes.crmEntity type)
		{
			ArrayList notes = new ArrayList();
			notes.AddRange((ArrayList)Call("GetNotesForEntity", id, type));
			notes.AddRange((ArrayList)Call("GetNotesForSubEntities", id, type));
			return (ArrayList)Call("SortNotes", notes);
		}

		[Fact]
		public void AnAccountShowsEveryNoteBelowItOnceNewestFirstEachLabelledWithItsRecord()
		{
			// The id is given upper-case and in braces, and the lookup must still match it.
			ArrayList notes = Notes("{" + Contoso.ToUpper() + "}", ShowNotes.crmEntity.ACCOUNT);

			string[] subjects = new string[notes.Count];
			for (int i = 0; i < notes.Count; i++)
				subjects[i] = ((NoteItem)notes[i]).TheNote.subject;
			Assert.Equal(new string[] { "Invoice query", "Credit terms agreed", "Lab visit booked", "Damage photos", "Prefers email", "Budget approved", "Head office moved" }, subjects);

			// Each NoteItem's ToString renders HTML naming the record the note came from and its
			// entity type. Attachments show their file name and size, empty notes show a
			// placeholder, and note text is HTML-encoded.
			Assert.Contains("from Call about the March invoice (ACTIVITY : PHONECALL)", notes[0].ToString());
			Assert.Contains("from Contoso Labs (ACCOUNT)", notes[2].ToString());
			Assert.Contains("damage-photos.zip</a> (48,213 Byte(s))", notes[3].ToString());
			Assert.Contains("from Shipment damaged in transit (CASE)", notes[3].ToString());
			Assert.Contains("from Priya Nair (CONTACT)", notes[4].ToString());
			Assert.Contains("This note does not contain any content.", notes[5].ToString());
			Assert.Contains("Quote the new &lt;ref&gt; number", notes[6].ToString());
			Assert.Contains("from Contoso Pharmaceuticals (ACCOUNT)", notes[6].ToString());
		}

		[Fact]
		public void ARecordWithoutNotesHasNoneAndTheTitleNamesOnlyAnAccount()
		{
			// This account has no notes on it or on any record below it, and the list is empty
			// rather than null.
			Assert.Empty(Notes("a0000000-0000-0000-0000-000000000010", ShowNotes.crmEntity.ACCOUNT));
			Assert.Contains("No Notes Found.", NoteItem.NoneFoundHTML());

			Assert.Equal("Show All Notes for Contoso Pharmaceuticals", Call("GetAccountName", Contoso));
			// A contact id gives the bare title; only an account's name is added.
			Assert.Equal("Show All Notes", Call("GetAccountName", "c0000000-0000-0000-0000-000000000001"));
		}
	}
}
