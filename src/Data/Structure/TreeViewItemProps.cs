/*
 * Defines an attached boolean IsRootLevel property that any WPF element can carry, read and
 * written through static wrappers.
 */
using System.Windows;

namespace MediaBase.Data.Structure {
	public static class TreeViewItemProps {
		public static bool GetIsRootLevel(DependencyObject obj) {
			return (bool) obj.GetValue(IsRootLevelProperty);
		}

		public static void SetIsRootLevel(DependencyObject obj, bool value) {
			obj.SetValue(IsRootLevelProperty, value);
		}

		/// <summary>
		/// Elements that never set it read false.
		/// </summary>
		public static readonly DependencyProperty IsRootLevelProperty = DependencyProperty.RegisterAttached("IsRootLevel", typeof(bool), typeof(TreeViewItemProps), new UIPropertyMetadata(false));
	}
}
