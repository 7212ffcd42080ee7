/*
 * Covers the inventory basics. Clicking an item once raises it toward its centre position, plays
 * its win sound and shows its name. Clicking it again clears the text and files the item in the
 * first free slot with its icon. The second test checks a JarKeyConsumer: a click says locked, and
 * a wrong item or a release over nothing returns the item to its slot. The expected key opens the
 * door, shows navigation and frees its slot, and the bone moves up to the first slot.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests : SceneTest
{
    [Fact]
    public void PickingUpAnItemRisesItThenPutsItInTheFirstFreeSlot()
    {
        AudioSource win = Add<AudioSource>();
        InventoryWorldObject key = Item("key", "_centerPosition", new Vector3(0, 2, 0), "_winAudio", win);
        key.OnPointerClick(P);
        Host.Wait(0.6f);

        Assert.True(win.isPlaying);
        Assert.Equal("key", DialogText.text);
        Assert.True(key._risenToCenter);
        Assert.True(key.transform.localPosition.y > 1.5f);
        Assert.Null(Slots[0]._heldObject);

        key.OnPointerClick(P);
        Assert.Same(key, Slots[0]._heldObject);
        Assert.Equal("key icon", Slots[0].GetComponent<Image>().sprite.name);
        Assert.Equal("", DialogText.text);
        Assert.True(Manager.IsItemInInventory(key));
    }

    [Fact]
    public void AnItemReleasedOverTheConsumerThatExpectsItIsUsedUp()
    {
        InventoryWorldObject key = PickUp(Item("key"));
        InventoryWorldObject bone = PickUp(Item("bone"));
        SpriteRenderer door = Add<SpriteRenderer>();
        GameObject navigation = Inactive("Navigation");
        JarKeyConsumer jar = Host.Add<JarKeyConsumer>(door.gameObject, "_inventoryManager", Manager, "_dialogueController", Dialog,
            "_expectedObjects", new[] { key }, "_sr", door, "_openDoor", new Sprite("open"), "_navColl", navigation);

        jar.OnPointerClick(P);
        Host.Wait(0.2f);
        Assert.Equal("locked", DialogText.text);

        Use(bone, door.gameObject);
        Assert.Same(bone, Slots[1]._heldObject);
        Assert.False(navigation.activeSelf);

        Use(key, null);
        Host.Wait(3f);
        Assert.Same(key, Slots[0]._heldObject);
        // After three seconds the dropped key is back at slot 0, at (50, 50), within 0.1.
        Assert.True(Vector3.Distance(new Vector3(50, 50), Slots[0].transform.position) < 0.1f);
        Assert.Equal("key icon", Slots[0].GetComponent<Image>().sprite.name);

        Use(key, door.gameObject);
        Assert.Equal("open", door.sprite.name);
        Assert.True(navigation.activeSelf);
        Assert.DoesNotContain(key, Manager._currentInventoryObjects);
        Assert.Same(bone, Slots[0]._heldObject);
    }
}
