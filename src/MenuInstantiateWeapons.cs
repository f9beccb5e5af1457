/*
 * Spawns one copy of the assigned weapon prefab under this object on Awake, keeps the prefab's
 * name, and puts the copy and every child holding a MeshRenderer on the CharacterBody layer.
 */
using UnityEngine;

public class MenuInstantiateWeapons : MonoBehaviour 
{
    [SerializeField]
    private GameObject WeaponPrefab;
    private int i;
    private GameObject WeaponPrefabTemp;
    private MeshRenderer[] meshRenderers;

    // Use this for initialization
    private void Awake () 
    {
        if (!WeaponPrefabTemp)
        {
            WeaponPrefabTemp = Instantiate(WeaponPrefab, gameObject.transform);
            WeaponPrefabTemp.name = WeaponPrefab.name;
            // Resetting the local transform places the copy exactly at this object's origin, with
            // no rotation and unit scale.
            WeaponPrefabTemp.transform.localPosition = Vector3.zero;
            WeaponPrefabTemp.transform.localRotation = Quaternion.identity;
            WeaponPrefabTemp.transform.localScale = Vector3.one;
            WeaponPrefabTemp.layer = LayerMask.NameToLayer("CharacterBody");
            meshRenderers = WeaponPrefabTemp.GetComponentsInChildren<MeshRenderer>();
            for(i = 0; i < meshRenderers.Length;i++)
            {
                // Setting the root's layer leaves its children unchanged, so each renderer's
                // object is set too; GetComponentsInChildren also returns the root's own renderer
                // if it has one.
                meshRenderers[i].gameObject.layer = LayerMask.NameToLayer("CharacterBody");
            }

        }
    }
}
