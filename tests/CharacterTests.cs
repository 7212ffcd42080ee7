/*
 * Checks that both arrow handlers, CharArrows driving CharController and CharChoiceArrows driving
 * CharChoiceController, step the cloak, beak and accessory through three options in both
 * directions with wrap-around. After each click the test checks the shown objects, the preview
 * sprites and the stored PlayerPrefs value.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests : SceneTest
{
    private static Sprite[] Sprites(string name)
    {
        return Enumerable.Range(0, 3).Select(i => new Sprite(name + i)).ToArray();
    }

    [Fact]
    public void ArrowsCycleEachPartBothWaysWrappingAroundAndStoreTheChoice()
    {
        GameObject[][] parts = Enumerable.Range(0, 3).Select(p => new[] { new GameObject(), Inactive(), Inactive() }).ToArray();
        SpriteRenderer[] r = Enumerable.Range(0, 6).Select(i => Add<SpriteRenderer>()).ToArray();
        CharController cc = Add<CharController>("_cloaks", parts[0], "_beaks", parts[1], "_acc", parts[2], "_colorSwatches", Sprites("CLOAK"),
            "_tinyCloaks", Sprites("CLOAK"), "_tinyBeaks", Sprites("BEAK"), "_colorSwatchRenderer", r[3], "_tinyCloakRenderer", r[4], "_tinyBeakRenderer", r[5]);
        CharChoiceController choice = Add<CharChoiceController>("_cloakSpriteRenderer", r[0], "_beakSpriteRenderer", r[1], "_accSpriteRenderer", r[2],
            "_cloaks", Sprites("CLOAK"), "_beaks", Sprites("BEAK"), "_acc", Sprites("ACC"));
        SpriteRenderer[][] previews = { new[] { r[0], r[3], r[4] }, new[] { r[1], r[5] }, new[] { r[2] } };
        // The accessory choice is stored under crown, not acc.
        string[] names = { "CLOAK", "BEAK", "ACC" }, keys = { "cloak", "beak", "crown" };
        for (int i = 0; i < 3; i++)
        {
            // Starting at index 0, the steps go back to 2, back to 1, forward to 2, then forward
            // with a wrap to 0, so both ends wrap.
            foreach ((string dir, int want) in new[] { ("PREVIOUS_", 2), ("PREVIOUS_", 1), ("NEXT_", 2), ("NEXT_", 0) })
            {
                Add<CharArrows>("_charChoice", Enum.Parse<ChoiceArrowAction>(dir + names[i]), "_controller", cc).OnPointerClick(P);
                Add<CharChoiceArrows>("_charChoice", Enum.Parse<CharChoiceArrowAction>(dir + names[i]), "_controller", choice).OnPointerClick(P);
                // The position want in "000" becomes "1"; for example, want 2 gives "001", meaning
                // only the third object is active.
                Assert.Equal("000".Remove(want, 1).Insert(want, "1"), string.Concat(parts[i].Select(g => g.activeSelf ? 1 : 0)));
                Assert.All(previews[i], s => Assert.Equal(names[i] + want, s.sprite.name));
                Assert.Equal(want, PlayerPrefs.GetInt(keys[i]));
            }
        }
    }
}
