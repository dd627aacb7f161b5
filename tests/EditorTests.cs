/*
 * Runs each of the four "New ..." menu items twice and checks the text asset written under Assets,
 * its type header, its field line and the selected object. Old files are deleted first, so the
 * first run writes NewX.asset and the second run, finding that file, writes NewX 1.asset. Between
 * the runs a field is set to 9 and SaveAssets rewrites the first file, and the second selection
 * must be a different object.
 */
using System.IO;
using UnityEditor;
using Xunit;

public class EditorTests
{
    [Fact]
    public void MenuItemsWriteAndSelectNewItemAssets()
    {
        string[,] items = { { "Weapon", "WeaponStats", "damageMax" }, { "Armour", "ArmourStats", "defenseBonus" }, { "Potion", "PotionObject", "buffAmount" }, { "Blessing", "BlessingObject", "buffAmount" } };
        for (int i = 0; i < items.GetLength(0); i++)
        {
            string path = "Assets/New" + items[i, 0] + ".asset", next = "Assets/New" + items[i, 0] + " 1.asset";
            if (File.Exists(path)) File.Delete(path);
            if (File.Exists(next)) File.Delete(next);
            Game.Play("menu Assets/Create/New " + items[i, 0]);
            string asset = File.ReadAllText(path);
            Assert.StartsWith(items[i, 1] + ":", asset);
            Assert.Contains("  " + items[i, 2] + ": ", asset);
            Assert.Equal(items[i, 1], Selection.activeObject.GetType().Name);

            UnityEngine.Object first = Selection.activeObject;
            first.GetType().GetField(items[i, 2]).SetValue(first, 9);
            AssetDatabase.SaveAssets();
            Game.Play("menu Assets/Create/New " + items[i, 0]);
            Assert.Contains("  " + items[i, 2] + ": 9", File.ReadAllText(path));
            Assert.StartsWith(items[i, 1] + ":", File.ReadAllText(next));
            Assert.NotSame(first, Selection.activeObject);
        }
    }
}
