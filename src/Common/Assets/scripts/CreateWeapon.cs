using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;


public class CreateWeapon
{
    [MenuItem("Assets/Create/New Weapon")]
    public static void MakeWeapon()
    {
        WeaponStats asset = ScriptableObject.CreateInstance<WeaponStats>();
        AssetDatabase.CreateAsset(asset, AssetDatabase.GenerateUniqueAssetPath("Assets/NewWeapon.asset"));
        AssetDatabase.SaveAssets();
        EditorUtility.FocusProjectWindow();
        Selection.activeObject = asset;
    }
}
#endif
