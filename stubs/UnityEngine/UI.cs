// Stand-in for the Unity engine's UI: texts, images and sliders as plain values; text changes are reported to the console start.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		Color value = new Color(1, 1, 1, 1);
		public Transform rectTransform { get { return transform; } }

		public Color color
		{
			get { return value; }
			set
			{
				if (!this.value.Equals(value) && this is Text t) Engine.TextChanged(t);
				this.value = value;
			}
		}
	}

	public class Text : Graphic
	{
		string value = "";

		public string text
		{
			get { return value; }
			set
			{
				if (this.value != value) Engine.TextChanged(this);
				this.value = value;
			}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		float min, max = 1, current;
		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		// Kept within min and max.
		public float value { get { return current; } set { current = System.Math.Clamp(value, min, max); } }
	}
}
