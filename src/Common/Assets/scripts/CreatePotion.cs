using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;

public class CreatePotion {

    [MenuItem("Assets/Create/New Potion")]
    public static void MakePotion()
    {
        PotionObject asset = ScriptableObject.CreateInstance<PotionObject>();
        AssetDatabase.CreateAsset(asset, AssetDatabase.GenerateUniqueAssetPath("Assets/NewPotion.asset"));
        AssetDatabase.SaveAssets();
        EditorUtility.FocusProjectWindow();
        Selection.activeObject = asset;
    }
}
#endif
