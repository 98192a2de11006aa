/*
 * Base class for game models that ties each model to its game's updater. The constructor
 * subscribes to UpdaterChanged and registers the matching unsubscription with a shared Disposer.
 * Each non-null updater is passed to RegisterIntervalUpdate, and any disposables it returns join
 * the same Disposer. Dispose releases them all, including the event subscription.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;

namespace Solleren.TSS.Models
{
    public class ModelBase : IDisposable
    {
        Disposer _disposer = new Disposer();

        /// <summary>
        /// ゲームへの参照を取得します
        /// </summary>
        public GameModel Game { get; private set; }

        protected Disposer Disposer
        {
            get { return this._disposer; }
        }

        public ModelBase(GameModel game)
        {
            this.Game = game;

            game.UpdaterChanged += this.SetUpdater;
            this.Disposer.Add(
                () => this.Game.UpdaterChanged -= this.SetUpdater);
        }

        private void SetUpdater(IUpdater updater)
        {
            if (updater == null)
                return;

            var toDisposeCollection = this.RegisterIntervalUpdate(updater);
            if (toDisposeCollection != null)
            {
                foreach (var item in toDisposeCollection)
                    this.Disposer.Add(item);
            }
        }

        /// <summary>
        /// Subclasses override this to register interval work; the base returns null, which adds
        /// nothing.
        /// </summary>
        protected virtual IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
        {
            return null;
        }

        public void Dispose()
        {
            this.Disposer.Dispose();
        }
    }
}
