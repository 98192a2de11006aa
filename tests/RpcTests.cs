using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using Xunit;

namespace Tests
{
	/// <summary>The server stand-in answering from tests/data/rpc: an error answer, a broken answer, and one of each entity.</summary>
	public sealed class RpcServerFixture : ServerFixture
	{
		public RpcServerFixture() : base("data/rpc")
		{
		}
	}

	/// <summary>The program's API client against the server stand-in: its error path and the parse of the entities the jobs rest on.</summary>
	public class RpcTests : IClassFixture<RpcServerFixture>
	{
		readonly RpcServerFixture server;
		readonly List<string> errors = new List<string>();

		public RpcTests(RpcServerFixture server)
		{
			this.server = server;
		}

		API Api(int port)
		{
			var api = new API("http://127.0.0.1:" + port);
			api.ErrorHandler = (type, message, scene) => errors.Add(type + "|" + message + "|" + scene);
			return api;
		}

		/// <summary>Drives a request's coroutine as the scheduler does, a step a frame (its reply comes at a frame's start), until it ends.</summary>
		static void Drive(IEnumerator call)
		{
			Assert.True(ServerFixture.Wait(() => !call.MoveNext(), 30), "request did not end");
		}

		[Fact]
		public void ErrorsReachTheErrorHandlerByType()
		{
			bool succeeded = false;
			// an rpcoderError answer goes to the handler (ErrorHandler, as the short overload passes none), not to success
			Drive(Api(server.Port).GetPushNotificationSetting(r => succeeded = true));
			Assert.Equal(new[] { "TRANSITION|Go to the city|City" }, errors);
			Assert.True(server.Asked("/notification/get_push_notification.php"));

			// an answer that is not JSON asks for a restart
			errors.Clear();
			Drive(Api(server.Port).SetPushNotificationSetting(new List<PushNotification>(), r => succeeded = true));
			Assert.Single(errors);
			Assert.StartsWith("RESTART|Json parse Error", errors[0]);

			// a port where nothing listens is a transport failure: TIMEOUT; the per-call handler wins over ErrorHandler
			errors.Clear();
			string timeout = null;
			Drive(Api(1).GetPushNotificationSetting(r => succeeded = true, (type, message, scene) => timeout = type, null, null));
			Assert.Equal(API.TIMEOUT, timeout);
			Assert.Empty(errors);
			Assert.False(succeeded);
		}

		[Fact]
		public void EntitiesParseFromTheServersAnswers()
		{
			var api = Api(server.Port);
			GetCardCharacterResponse cards = null;
			GetGameWorldResponse worlds = null;
			DrawLotResponse lot = null;
			Drive(api.GetCardCharacter(new List<int?>(), null, r => cards = r));
			Drive(api.GetGameWorld("token", "1", "1", "1", r => worlds = r));
			Drive(api.DrawLot(1, 0, null, r => lot = r));
			Assert.Empty(errors);

			CardCharacter card = cards.Card.Single();
			Assert.Equal(7, card.CardId);
			Assert.Equal(12, card.CardNumber);
			Assert.Equal(2, card.UnionCount);
			Assert.True(card.DuelRegistered);
			Assert.Equal(new List<double> { 300, 250, 20, 40, 15, 5, 8 }, card.Status);
			Assert.Null(card.LimitBreakLevel);
			Assert.Null(card.AssistTargetCardId);
			Assert.Equal(150, card.TroopCount);
			Assert.Equal(41, card.Skill.Single().SkillId);

			GameWorld world = worlds.GameWorld.Single();
			Assert.Equal(3, world.WorldId);
			Assert.Equal("World 3", world.WorldName);
			Assert.True(world.CurrentFlg);
			Assert.False(world.RegistFlg);
			Assert.Equal(new List<int?> { 4, 5 }, world.SplitUnionWorldIds);
			Assert.Equal("9", world.MasterVersion.CardVersion);

			// what a record writes reads back the same: a quote in a name, and a fraction where the locale writes a decimal comma
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				world.WorldName = "The \"Old\" World";
				Assert.Equal("The \"Old\" World", GameWorld.Parse(world.ToString()).WorldName);
				card.Status[0] = 300.5;
				Assert.Equal(card.Status, CardCharacter.Parse(card.ToString()).Status);
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}

			DrawnLotCard drawn = lot.Card.Single();
			Assert.Equal(1001, drawn.DrawnCardId);
			Assert.Equal(12, drawn.CardNumber);
			Assert.True(drawn.IsMaximalStatus);
			Assert.Null(drawn.IsNew);
			Assert.Equal(41, drawn.Skills.Single().SkillId);
			Assert.Equal(90, lot.UserPoint.PurchaseCp);
			Assert.Null(lot.LotInfo);
		}
	}
}
