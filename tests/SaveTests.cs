/*
 * Tests the static save store and the file-backed tables. Unsaved values fall back to defaults,
 * per-pet values are kept under each pet's name, and the food inventory is read back as
 * "name+count" strings. Tables read from shipped files come back grouped, with each field table
 * indexed by group and then position. The first two tests reset with Build.Clean; the last reads
 * only shipped tables.
 */
using System.Collections.Generic;
using Xunit;

public class SaveTests
{
    [Fact]
    public void ValuesKeepTheirDefaultsUntilSavedAndPetsAreKeptApart()
    {
        Build.Clean();
        Assert.Equal(1, GameSaveManager.getCurrentLevel());
        Assert.Equal(200, GameSaveManager.getCurrentCoin());
        Assert.Equal("Pet", GameSaveManager.getPLayerName());
        Assert.True(GameSaveManager.GetIsMusic() && GameSaveManager.GetIsSound());
        // CatAA is owned by default and CatAB is not, so each pet keeps its own flag.
        Assert.True(GameSaveManager.getPetIsBuy("CatAA"));
        Assert.False(GameSaveManager.getPetIsBuy("CatAB"));

        GameSaveManager.SaveCurrentCoin(5);
        GameSaveManager.SavePlayerName("Mimi");
        GameSaveManager.SaveIsSound(false);
        GameSaveManager.SavePetDataEat("CatAA", 30);
        GameSaveManager.SavePetIsBuy("CatAA", false);
        GameSaveManager.SavePetIsBuy("CatAB", true);

        Assert.Equal(5, GameSaveManager.getCurrentCoin());
        Assert.Equal("Mimi", GameSaveManager.getPLayerName());
        Assert.False(GameSaveManager.GetIsSound());
        Assert.Equal(30, GameSaveManager.getPetDataEat("CatAA"));
        // CatAB was never saved, so its eat value reads 0 rather than CatAA's 30.
        Assert.Equal(0, GameSaveManager.getPetDataEat("CatAB"));
        Assert.False(GameSaveManager.getPetIsBuy("CatAA"));
        Assert.True(GameSaveManager.getPetIsBuy("CatAB"));
    }

    [Fact]
    public void FoodIsAddedUsedAndRemovedWhenUsedUp()
    {
        Build.Clean();
        GameSaveManager.AddCurrentFood("Fish", 3);
        GameSaveManager.AddCurrentFood("Milk", 1);
        // Adding to an existing name raises its count, 3 + 2 = 5, and keeps the entry in its first
        // position.
        GameSaveManager.AddCurrentFood("Fish", 2);
        Assert.Equal(new[] { "Fish+5", "Milk+1" }, GameSaveManager.GetCurrentFood());

        GameSaveManager.AddCurrentFood("Fish", -4);
        Assert.Equal(new[] { "Fish+1", "Milk+1" }, GameSaveManager.GetCurrentFood());
        // A count reaching 0 removes the entry instead of leaving "Fish+0".
        GameSaveManager.AddCurrentFood("Fish", -1);
        Assert.Equal(new[] { "Milk+1" }, GameSaveManager.GetCurrentFood());

        // Names match whole: Milkshake becomes a new entry after Milk rather than adding to it.
        GameSaveManager.AddCurrentFood("Milkshake", 2);
        Assert.Equal(new[] { "Milk+1", "Milkshake+2" }, GameSaveManager.GetCurrentFood());
    }

    [Fact]
    public void TablesComeFromTheShippedFilesGroupedByKinds()
    {
        // The level tables hold 11 entries indexed by level, so index 1 gives level 1's values:
        // 100 to level up, a rate of 40 and a reward of 50.
        Assert.Equal(11, GameSaveManager.GetLevelExp().Count);
        Assert.Equal(100, GameSaveManager.GetLevelExp()[1]);
        Assert.Equal(40, GameSaveManager.GetStatusExp()[1]);
        Assert.Equal(50, GameSaveManager.GetLevelReward()[1]);

        List<List<string>> foods = GameSaveManager.GetFoodName();
        // All 8 foods fall into one group, so [0][1] in each field table is Milk's price, unlock
        // level and experience.
        Assert.Equal(8, Assert.Single(foods).Count);
        Assert.Equal("Milk", foods[0][1]);
        Assert.Equal(15, GameSaveManager.GetFoodPrice()[0][1]);
        Assert.Equal(2, GameSaveManager.GetFoodUnlockLevel()[0][1]);
        Assert.Equal(12.5f, GameSaveManager.GetFoodAddExp()[0][1]);

        Assert.Equal(21, Assert.Single(GameSaveManager.GetClothesName()).Count);
        Assert.Equal(250, GameSaveManager.GetClothesPrice()[0][20]);
        Assert.Equal(10, GameSaveManager.GetClothesUnlock()[0][20]);

        List<List<int>> groups = GamedataValue.readTxtContentInt2List(GamedataValue.readTxt(GamedataValue.table_food), "id", new[] { 3, 5 });
        // Reading the food table by "id" with the values 3 and 5 yields groups of ids, the second
        // holding ids 3 through 7.
        Assert.Equal(new[] { 3, 4, 5, 6, 7 }, groups[1]);
    }
}
