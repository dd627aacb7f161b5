using System.IO;
using UnityEditor;
using Xunit;

public class EditorTests
{
    [Fact]
    public void MenuItemsWriteAndSelectNewItemAssets()
    {
        string[,] items = { { "Weapon", "WeaponStats", "damageMax" }, { "Armour", "ArmourStats", "defenseBonus" }, { "Potion", "PotionObject", "buffAmount" }, { "Blessing", "BlessingObject", "stat2" } };
        for (int i = 0; i < items.GetLength(0); i++)
        {
            string path = "Assets/New" + items[i, 0] + ".asset";
            if (File.Exists(path)) File.Delete(path);
            Game.Play("menu Assets/Create/New " + items[i, 0]);
            string asset = File.ReadAllText(path);
            Assert.StartsWith(items[i, 1] + ":", asset);
            Assert.Contains("  " + items[i, 2] + ": ", asset);
            Assert.Equal(items[i, 1], Selection.activeObject.GetType().Name);
        }
    }
}
