/*
 * Tests the model layer against the shared server fixture: each test boots or logs in, calls a
 * model operation such as synchronizing, loading cards, running tasks or queueing dialogs, then
 * checks the server's request log and the model's state. Expected values come from the canned
 * answer files rather than fixed numbers. The fixture is shared by the class's tests, so request
 * counts are compared with counts taken just before the call under test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The rules the jobs rest on in the models: synchronizing, the card cache, tasks, the dialog queue.</summary>
	public class ModelTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public ModelTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>
		/// Counts POST entries whose path ends with the given suffix, reading the shared request
		/// list under its lock.
		/// </summary>
		int Count(string path)
		{
			lock (server.Requests) return server.Requests.Count(r => r.StartsWith("POST ") && r.Split(' ')[1].EndsWith(path));
		}

		/// <summary>
		/// Reads a canned answer file from ServerData under the test output directory, so the
		/// expectations follow the data.
		/// </summary>
		static JsonElement ServerData(string file)
		{
			return JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", file))).RootElement;
		}

		/// <summary>
		/// Starts the task through the game model so the model's scheduler drives it. The task must
		/// then end within the wait limit of 30, or the test fails.
		/// </summary>
		static void Run(Task task)
		{
			GameModel.Current.StartTask(task);
			Assert.True(ServerFixture.Wait(() => task.IsCompleted, 30), "task did not end");
		}

		[Fact]
		public void SynchronizeAsksTheServerAndUpdatesTheUser()
		{
			server.LoginToCity();
			GameModel game = GameModel.Current;
			JsonElement info = ServerData("startup/synchronize.json").GetProperty("login_user_info");
			int synchronized = 0;
			game.Synchronized += () => synchronized++;
			// The session id and the cards are emptied first, so the checks below pass only if the
			// synchronize answer refilled them.
			game.User.TssID = null;
			game.Card.Cards.Clear();

			Task<SynchronizeResponse> task = game.Synchronize();
			Assert.True(ServerFixture.Wait(() => task.IsCompleted, 30));

			Assert.Null(task.Error);
			Assert.True(server.Asked("/startup/synchronize.php"));
			Assert.Equal(1, synchronized);
			Assert.Equal(info.GetProperty("session_id").GetString(), game.User.TssID);
			Assert.Equal(info.GetProperty("simple_user").GetProperty("user_id").GetInt32(), game.User.SimpleUser.UserId);
			Assert.Equal(info.GetProperty("card").GetArrayLength(), game.Card.Cards.Count);
			Assert.True(game.Card.Cards.IsValid);
		}

		[Fact]
		public void CardCacheLoadsOnceUntilInvalidated()
		{
			server.Boot();
			CardSet cards = GameModel.Current.Card.Cards;
			// The baseline is taken before invalidating, because earlier tests on the shared
			// fixture may already have asked for cards.
			int asked = Count("/card/card_character.php");
			GameModel.Current.InvalidateCards();

			Run(new Task(cards.LoadIfInvalid()));
			Assert.Equal(asked + 1, Count("/card/card_character.php"));
			Assert.Equal(ServerData("card/card_character.json").GetProperty("card").GetArrayLength(), cards.Count);

			// Right after a load the set is valid, so a second load must not send another request.
			Run(new Task(cards.LoadIfInvalid()));
			Assert.Equal(asked + 1, Count("/card/card_character.php"));

			GameModel.Current.InvalidateCards();
			Run(new Task(cards.LoadIfInvalid()));
			Assert.Equal(asked + 2, Count("/card/card_character.php"));
		}

		/// <summary>
		/// Never ends by itself; it stops only when the token is canceled and the throw ends the
		/// task, which is how the Canceled status is reached below.
		/// </summary>
		static IEnumerator Endless(CancellationToken token)
		{
			while (true)
			{
				token.ThrowIfCancellationRequested();
				yield return null;
			}
		}

		[Fact]
		public void TasksCompleteFailAndCancel()
		{
			server.Boot();
			GameModel game = GameModel.Current;

			// completion: a task that waits on a request's task gives a value of its result
			Task<GetCardCharacterResponse> request = game.Api.GetCardCharacterAsync(new List<int?>(), null);
			// The selection's value is the card count taken from the request's response.
			Task<int> count = request.Select(r => r.Card.Count);
			Run(count);
			Assert.Equal(TaskStatus.RanToCompletion, request.Status);
			Assert.Equal(TaskStatus.RanToCompletion, count.Status);
			Assert.Equal(ServerData("card/card_character.json").GetProperty("card").GetArrayLength(), count.Result);

			// error: a failed request ends its task with the RPC error; a continuation still runs, a selection passes the error on
			Task<GetPushNotificationSettingResponse> failing = new API("http://127.0.0.1:1").GetPushNotificationSettingAsync();
			bool continued = false;
			Task then = failing.ContinueWith(() => continued = true);
			Task<bool> selected = failing.Select(r => r != null);
			var both = new Task(Both(then, selected));
			// The two tasks are driven by hand through Both rather than by the scheduler; the wait
			// ends once that enumerator has passed both of them.
			Assert.True(ServerFixture.Wait(() => !both.MoveNext(), 30));
			Assert.Equal(TaskStatus.Faulted, failing.Status);
			Assert.Equal(API.TIMEOUT, Assert.IsType<RpcoderException>(failing.Error.InnerExceptions.Single()).ErrorType);
			Assert.True(continued);
			Assert.Equal(TaskStatus.RanToCompletion, then.Status);
			Assert.Equal(TaskStatus.Faulted, selected.Status);

			// cancellation: a task started with a time-out that doesn't end in time is canceled, and the player is told
			var source = new CancellationTokenSource();
			var endless = new Task(Endless(source.Token)) { Cancellation = source };
			// Started with a time-out of 1, the endless task runs past it and is canceled by the
			// model.
			game.StartTask(endless, 1);
			Assert.True(ServerFixture.Wait(() => endless.IsCompleted, 10));
			Assert.Equal(TaskStatus.Canceled, endless.Status);
			Assert.True(ServerFixture.Wait(() => DialogManager.Instance.IsDialogShown, 5));
		}

		static IEnumerator Both(Task first, Task second)
		{
			yield return first;
			yield return second;
		}

		[Fact]
		public void EveryTermsPropertyFindsItsKeyInTheTermsFile()
		{
			var terms = new Terms();
			terms.Load(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", TermDefinition.ResourcePath + ".txt")));
			// Only plain string properties without index parameters are read. A getter whose inner
			// exception is KeyNotFoundException counts as missing; any other exception fails the
			// test.
			var missing = typeof(Terms).GetProperties()
				.Where(p => p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0)
				.Where(p =>
				{
					try { p.GetValue(terms); return false; }
					catch (System.Reflection.TargetInvocationException e) when (e.InnerException is KeyNotFoundException) { return true; }
				})
				.Select(p => p.Name).ToList();
			Assert.Empty(missing);
		}

		[Fact]
		public void DialogsShowOneAtATimeInOrder()
		{
			server.Boot();
			Assert.True(ServerFixture.Wait(() => !EZGUI.UIManager.InputLocked(), 30));
			GameModel game = GameModel.Current;
			int closed = 0;
			// Both dialogs are queued at once. The second stays hidden until the first is closed,
			// and closing the first runs its callback.
			game.ShowOkDialog("first message", () => closed++);
			game.ShowOkDialog("second message");
			server.Run("wait 5");
			Assert.Contains("first message", EngineHost.Screen());
			Assert.DoesNotContain("second message", EngineHost.Screen());

			server.Run("tap centerButton");
			Assert.Equal(1, closed);
			Assert.Contains("second message", EngineHost.Screen());
			Assert.DoesNotContain("first message", EngineHost.Screen());

			server.Run("tap centerButton");
			Assert.True(DialogManager.Instance.IsIdle);
			Assert.DoesNotContain("second message", EngineHost.Screen());
		}
	}
}
