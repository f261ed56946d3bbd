/*
 * Callbacks a view implements to follow a JammerModel: insert, delete and move receive group event
 * info, a selection change receives single event info, and fill and clear receive plain EventArgs.
 */
using System;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    // functions are supposed to update gui elements
    public interface IJammerView
    {
        void OnJammerInserted(JammerModel model, JammerModel.GroupEventInfo eventInfo);
        void OnJammerDeleted(JammerModel model, JammerModel.GroupEventInfo eventInfo);
        void OnJammerMoved(JammerModel model, JammerModel.GroupEventInfo eventInfo);
        void OnJammerSelectionChanged(JammerModel model, JammerModel.SingleEventInfo eventInfo);

        void OnFilled(JammerModel model, EventArgs info);
        void OnCleared(JammerModel model, EventArgs info);
    }
}
