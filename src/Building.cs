using UnityEngine;

/// <summary>
/// A building (or piece of debris) in the scene; a click selects it.
/// </summary>
public class Building : MonoBehaviour
{
	public BuildingControl BuildingControl;
	public UILabel Title;

	void OnClick()
	{
		BuildingManager.instance.SelectBuilding(this);
	}
}
