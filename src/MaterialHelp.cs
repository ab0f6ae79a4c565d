/*
 * Copies values from this component's inspector fields onto the material of the Image on the same
 * object every frame. Update walks the parallel propertyNames and types arrays. For each property
 * the material has, it takes the next unused slot from the bank that matches its type: colors for
 * type 0, Vector4s for types 1 and 4, and floats for types 2 and 3. The Get and Set methods map a
 * zero-based slot to the nine numbered fields, so other code can read or change slots by index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(Image))]
public class MaterialHelp : MonoBehaviour
{
	/// <summary>
	/// Parallel to types: entry i names the material property that types[i] describes. Update
	/// indexes it for every entry of types, so it must be at least as long.
	/// </summary>
	[HideInInspector]
	public string[] propertyNames;
	[HideInInspector]
	public int[] types;
	[HideInInspector]
	public Image image;
	[HideInInspector]
	public Shader shader;

	[HideInInspector]
	public int MaxProperty = 9;
	/// <summary>
	/// Sets the length of the per-bank counter array in Update; only its first three entries are
	/// used there.
	/// </summary>
	[HideInInspector]
	public int MaxControlType = 5;

	public float float1;
	public float float2;
	public float float3;
    public float float4;
    public float float5;
    public float float6;
    public float float7;
    public float float8;
    public float float9;

    public Color color1 = Color.white;
	public Color color2 = Color.white;
	public Color color3 = Color.white;
	public Color color4 = Color.white;
    public Color color5 = Color.white;
    public Color color6 = Color.white;
    public Color color7 = Color.white;
    public Color color8 = Color.white;
    public Color color9 = Color.white;

    public Vector4 Vector41 = Vector4.zero;
	public Vector4 Vector42 = Vector4.zero;
	public Vector4 Vector43 = Vector4.zero;
	public Vector4 Vector44 = Vector4.zero;
    public Vector4 Vector45 = Vector4.zero;
    public Vector4 Vector46 = Vector4.zero;
    public Vector4 Vector47 = Vector4.zero;
    public Vector4 Vector48 = Vector4.zero;
    public Vector4 Vector49 = Vector4.zero;

    /// <summary>
    /// Slot 0 maps to color1 and so on through slot 8 to color9. Any other index returns white,
    /// which Update then writes to the material for a tenth color property.
    /// </summary>
    public Color GetColor(int index)
	{
		switch (index)
		{
            case 0:
                return color1;
		    case 1:
				return color2;
			case 2:
				return color3;
			case 3:
				return color4;
			case 4:
				return color5;
            case 5:
                return color6;
            case 6:
                return color7;
            case 7:
                return color8;
            case 8:
                return color9;
            default:
                return Color.white;
		}
	}

	/// <summary>
	/// Indices outside 0 to 8 are ignored.
	/// </summary>
	public void SetColor(int index, Color c)
	{
		switch (index)
		{
            case 0:
                 color1 = c;
                 break;
            case 1:
				color2 = c;
				break;
			case 2:
				color3 = c;
				break;
			case 3:
				color4 = c;
				break;
			case 4:
				color5 = c;
				break;
            case 5:
                color6 = c;
                break;
            case 6:
                color7 = c;
                break;
            case 7:
                color8 = c;
                break;
            case 8:
                color9 = c;
                break;
        }
	}

    /// <summary>
    /// Out-of-range indices return 0, just as GetColor returns white.
    /// </summary>
    public float GetFloat(int index)
    {
        switch (index)
        {
            case 0:
                return float1;
            case 1:
                return float2;
            case 2:
                return float3;
            case 3:
                return float4;
            case 4:
                return float5;
            case 5:
                return float6;
            case 6:
                return float7;
            case 7:
                return float8;
            case 8:
                return float9;
            default:
                return 0f;
        }
    }

    public void SetFloat(int index, float f)
    {
        switch (index)
        {
            case 0:
                float1 = f;
                break;
            case 1:
                float2 = f;
                break;
            case 2:
                float3 = f;
                break;
            case 3:
                float4 = f;
                break;
            case 4:
                float5 = f;
                break;
            case 5:
                float6 = f;
                break;
            case 6:
                float7 = f;
                break;
            case 7:
                float8 = f;
                break;
            case 8:
                float9 = f;
                break;
        }
    }

    /// <summary>
    /// Out-of-range indices return Vector4.zero, so a tenth vector property would be set to zero.
    /// </summary>
    public Vector4 GetVector4(int index)
    {
        switch (index)
        {
            case 0:
                return Vector41;
            case 1:
                return Vector42;
            case 2:
                return Vector43;
            case 3:
                return Vector44;
            case 4:
                return Vector45;
            case 5:
                return Vector46;
            case 6:
                return Vector47;
            case 7:
                return Vector48;
            case 8:
                return Vector49;
            default:
                return Vector4.zero;
        }
    }

    public void SetVector4(int index, Vector4 v)
    {
        switch (index)
        {
            case 0:
                Vector41 = v;
                break;
            case 1:
                Vector42 = v;
                break;
            case 2:
                Vector43 = v;
                break;
            case 3:
                Vector44 = v;
                break;
            case 4:
                Vector45 = v;
                break;
            case 5:
                Vector46 = v;
                break;
            case 6:
                Vector47 = v;
                break;
            case 7:
                Vector48 = v;
                break;
            case 8:
                Vector49 = v;
                break;
        }
    }

    void Update()
	{
		if (image == null)
		{
			image = GetComponent<Image>();
		}

		// Captured once, this only marks that a material has been found; the loop reads
		// image.material afresh each frame.
		if (image != null && image.material != null && shader == null)
		{
			shader = image.material.shader;
		}

		if (shader != null && types != null)
		{
			// Per-bank counters: [0] is colors, [1] is vectors and [2] is floats. For example,
			// types {2, 0, 3, 1} consumes float1, color1, float2 and Vector41.
			int[] indexs = new int[MaxControlType];
			for (int i = 0; i < types.Length; i++)
			{
				// Skipped properties consume no slot, so later properties of the same bank shift
				// down to the slot this one would have used.
				if (!image.material.HasProperty(propertyNames[i]))
					continue;

				// Type values outside 0 to 4 match no branch and consume no slot.
				int type = types[i];

                // Color
				if (type == 0)
				{
                    int index = indexs[0];
					Color imageColor = image.material.GetColor(propertyNames[i]);
					Color controlColor = GetColor(index);
					// Writes only when the field differs from the material's current value.
					if (!imageColor.Equals(controlColor))
					{
						image.material.SetColor(propertyNames[i], controlColor);
					}
					indexs[0]++;
				}
                // Vector
                else if (type == 1 || type == 4)
				{
                    // Type 4 packs a texture's tiling and offset into one slot: x and y are scale,
                    // and z and w are offset. So (2, 2, 0.5, 0) tiles twice and shifts half a tile
                    // horizontally.
                    int index = indexs[1];
					Vector4 imageV = Vector4.zero;
					if (type == 1)
					{
						imageV = image.material.GetVector(propertyNames[i]);
					}
					else 
					{
						var scale = image.material.GetTextureScale(propertyNames[i]);
						var offset = image.material.GetTextureOffset(propertyNames[i]);
						imageV = new Vector4(scale.x, scale.y, offset.x, offset.y);
					}
					Vector4 controlV = GetVector4(index);
					if (!imageV.Equals(controlV))
					{
						if (type == 1)
						{
							image.material.SetVector(propertyNames[i], controlV);
						}
						else 
						{
							image.material.SetTextureScale(propertyNames[i], new Vector2(controlV.x, controlV.y));
							image.material.SetTextureOffset(propertyNames[i], new Vector2(controlV.z, controlV.w));
						}
					}
					indexs[1]++;
				}
                // float
                else if (type == 2 || type == 3)
				{
                    // Types 2 and 3 both read and write through GetFloat and SetFloat on the
                    // material, and they share the float bank.
                    int index = indexs[2];
                    float imagef = image.material.GetFloat(propertyNames[i]);
					float controlf = GetFloat(index);
					if (!imagef.Equals(controlf))
					{
						image.material.SetFloat(propertyNames[i], controlf);
					}
					indexs[2]++;
				}
			}
		}
	}
}
