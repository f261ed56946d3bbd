/*
 * Maps each value of a log field enum to its device field id and display label. Subclasses fill
 * the table through Register, and retrievers query it.
 */
using System.Collections.Generic;

namespace WelleVia.Remote.Recorder
{
	internal class AdvancedLogFieldsDescription<FieldType> : IFieldTraits<FieldType>
	{
		protected void Register(FieldType fieldType, string fieldId, string translatedLabel)
		{
			// Dictionary.Add throws on a duplicate key, so each field can be registered only once.
			map.Add(fieldType, new Description(fieldId, translatedLabel));
		}

		#region IFieldTraits members

		public bool IsRegistered(FieldType field)
		{
			return map.ContainsKey(field);
		}

		public string GetLabel(FieldType type)
		{
			return map[type].Label;
		}

		public string GetId(FieldType type)
		{
			return map[type].FieldId;
		}

		#endregion


		class Description
		{
			public readonly string FieldId;
			public readonly string Label;

			public Description(string fieldId, string label)
			{
				FieldId = fieldId;
				Label = label;
			}
		}

		private Dictionary<FieldType, Description> map = new Dictionary<FieldType, Description>();
	}
}
