/*
 * Finds form controls through reflection by the name of the field that holds them, and gathers
 * numbered fields such as name1, name2 and name3 into an array.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Tool {
	public static class Control {
		public static object GetControlArrayByName(object obj, string controlName, int startIndex, int endIndex) {
			ArrayList formControls = new ArrayList();

			object ac;
			// The lookup runs before the endIndex check, and the loop stops at the first missing
			// or null field, so button1 to button3 with no button4 gives three items.
			for (int i = startIndex; (ac = FindControlByFieldName(obj, controlName + i.ToString())) != null; i++) {
				if (i > endIndex)
					break;
				formControls.Add(ac);
			}

			// Returns null when nothing is found; otherwise the element type is the first item's
			// runtime type, so every later item must be assignable to it or ToArray throws
			// InvalidCastException.
			if (formControls.Count == 0)
				return null;

			// 最初の要素と同じクラスの配列を返す。
			return formControls.ToArray(formControls[0].GetType());
		}

		public static object GetControlArrayByName(object obj, string controlName) {
			return GetControlArrayByName(obj, controlName, 1, 256);
		}

		// 使用非推奨
		public static object GetControlArrayByName(object obj, string controlName, int endIndex) {
			return GetControlArrayByName(obj, controlName, 1, endIndex);
		}

		public static object FindControlByFieldName(object obj, string controlName) {
			Type t = obj.GetType();

			// DeclaredOnly limits the search to fields declared on obj's own runtime type, public
			// or not, so inherited fields are not found.
			FieldInfo field = t.GetField(controlName, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

			if (field == null)
				return null;
			return field.GetValue(obj);
		}
	}
}
