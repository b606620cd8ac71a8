// A plain stand-in for the Unity engine (not Unity itself): immediate-mode GUI that records what
// is drawn in Engine.gui and answers a button that the host's click lands on.
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static Rect Screen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		static Rect Draw(string kind, Rect position, string text, string name)
		{
			Rect r = Screen(position);
			Engine.gui.Add(kind + " " + r + " \"" + text + "\" " + name);
			return r;
		}

		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, text, style?.name); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, style?.name); }
		public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, "", image?.name); }
		/// <summary>
		/// This overload records the button with no style name, while Unity draws it with
		/// GUI.skin.button.
		/// </summary>
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Engine.UseClick(Draw("Button", position, text, style?.name));
		}
	}
}
