// Stand-in for Unity's immediate-mode GUI (UnityEngine: GUI, GUILayout, GUISkin, GUIStyle). Nothing is
// drawn: each OnGUI pass records its boxes, labels, buttons, groups and textures in Host.drawn so the
// host can read the screen, and a button that the host pressed returns true once.
namespace UnityEngine
{
	public class GUIStyle
	{
		public bool wordWrap;
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle();
	}

	/// <summary>One thing an OnGUI pass drew.</summary>
	public class Drawn
	{
		public string kind;
		public Rect rect;
		public string text;
		public Texture texture;
		public float alpha;
	}

	public static class GUI
	{
		static GUISkin current;
		internal static readonly GUISkin defaultSkin = new GUISkin();

		/// <summary>Null means the default skin.</summary>
		public static GUISkin skin
		{
			get { return current ?? defaultSkin; }
			set { current = value; }
		}

		public static Color color = Color.white;
		public static int depth;

		internal static void Draw(string kind, Rect rect, string text, Texture texture = null)
		{
			Host.drawn.Add(new Drawn { kind = kind, rect = rect, text = text, texture = texture, alpha = color.a });
		}

		public static void DrawTexture(Rect position, Texture image) { Draw("texture", position, null, image); }

		public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, text); }

		public static bool Button(Rect position, string text)
		{
			Draw("button", position, text);
			if (Host.guiPress != text)
				return false;
			Host.guiPress = null;
			return true;
		}

		public static void BeginGroup(Rect position) { Draw("group", position, null); }

		public static void EndGroup() { }
	}

	public static class GUILayout
	{
		static Rect area;

		public static void BeginArea(Rect screenRect) { area = screenRect; }

		public static void Box(string text) { GUI.Draw("box", area, text); }

		public static void EndArea() { }
	}
}
