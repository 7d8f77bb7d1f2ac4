// Stand-in for Boo.Lang's RuntimeServices (the Boo.Lang package is not served here): the two
// conversions GamePlayController.ControllerHandler makes.
namespace Boo.Lang.Runtime {

	public static class RuntimeServices {
		/// <summary>null is false, a bool its value, anything else true.</summary>
		public static bool ToBool (object value) {
			return value is bool ? (bool)value : value != null;
		}
		public static bool UnboxBoolean (object value) { return (bool)value; }
	}
}
