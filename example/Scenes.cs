// The host's part: the build list, one builder per scene, the prefabs registered as assets and what
// the stand-in store knows of the product.
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Example
{
    public static class Scenes
    {
        /// <summary>
        /// Set by Register; the two prefabs differ only in the flag passed to
        /// Menus.LevelButtonPrefab.
        /// </summary>
        public static GameObject LevelButton, LockButton;

        public static void Register()
        {
            Engine.Asset("soundPrefab", go => go.AddComponent<AudioSource>(), "Sounds/soundPrefab");
            LevelButton = Engine.Asset("levelButton", go => Menus.LevelButtonPrefab(go, false));
            LockButton = Engine.Asset("lockButton", go => Menus.LevelButtonPrefab(go, true));
            StandInStore.SetProduct(Purchaser.buyFullVersionProductId, Menus.StoreTitle, Menus.StoreDescription, Menus.StorePrice, Menus.StoreCurrency);

            Engine.RegisterScene("mainMenu", Menus.MainMenu);
            Engine.RegisterScene("Categories", Menus.Categories);
            // All four category scenes share the Menus.LevelCat builder.
            foreach (string cat in new[] { constants.levelCatName1, constants.levelCatName2, constants.levelCatName3, constants.levelCatName4 })
                Engine.RegisterScene(cat, Menus.LevelCat);
            // Every category gets cat1LevelCount levels: 4 × 10 = 40 scenes, named by
            // getSceneName, for example "3_10".
            for (int c = 1; c <= 4; c++)
                for (int n = 1; n <= constants.cat1LevelCount; n++)
                {
                    // These locals are fresh on each pass; without them the lambda would capture
                    // the single shared for variables and build every level as "5_11".
                    string cat = c.ToString(), number = n.ToString();
                    Engine.RegisterScene(constants.getSceneName(cat, number), () => Level.Build(cat, number));
                }
            Engine.RegisterScene("Dance1", Dance.Build);
        }
    }
}
