/*
 * Keeps a subclass subscribed to the game's current child models. SetGame subscribes immediately,
 * ModelChanged moves the subscription from the old models to the new ones, and disposal undoes
 * both.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Infrastructure {
	public abstract class GameEventDrivenBehavior : EventDrivenBehavior {
		protected abstract void SubscribeModel( GameModel.ChildModels model );
		protected abstract void UnsubscribeModel( GameModel.ChildModels model );

		public void SetGame( GameModel game ) {
			game.ModelChanged += OnModelChanged;
			SubscribeModel( game.Models );
			AddDisposable( () =>
			{
				// game.Models is read at disposal time, so whichever models are current then are
				// unsubscribed.
				UnsubscribeModel( game.Models );
				game.ModelChanged -= OnModelChanged;
			} );
		}

		private void OnModelChanged( GameModel game, GameModel.ChildModels oldModel, GameModel.ChildModels newModel ) {
			UnsubscribeModel( oldModel );
			SubscribeModel( newModel );
		}
	}
}
