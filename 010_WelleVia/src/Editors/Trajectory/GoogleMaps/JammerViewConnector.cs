/*
 * Binds an IJammerView to a JammerModel by subscribing the view's Filled and Cleared handlers,
 * then calls the matching handler once. The view thus shows the model's contents right after
 * connecting and is emptied on disconnecting.
 */
using System;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public class JammerViewConnector
    {
        private readonly IJammerView backend;

        public JammerViewConnector(IJammerView viewBackend)
        {
            backend = viewBackend;
        }

        public void ConnectModel(JammerModel model)
        {
            model.Filled += backend.OnFilled;
            model.Cleared += backend.OnCleared;
            backend.OnFilled(model, EventArgs.Empty);
        }

        public void DisconnectModel(JammerModel model)
        {
            model.Filled -= backend.OnFilled;
            model.Cleared -= backend.OnCleared;
            backend.OnCleared(model, EventArgs.Empty);
        }
    }
}
