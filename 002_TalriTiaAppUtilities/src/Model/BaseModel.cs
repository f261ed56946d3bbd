/*
 * Generic change notification whose handler receives the model and an EventArgs.
 */
using System;

namespace TalriTiaAppUtilities.Model {
	public delegate void ModelEvent<T>(T model, EventArgs info);

	public interface IModel<T> {
		event ModelEvent<T> ModelChanged;
	}
}
