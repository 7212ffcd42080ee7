// Plays the host's part for one small scene: a key picked up and used on a locked jar door.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // PointerEventData holds nothing here, so one instance serves every call, and the pointer
        // position travels through Input.mousePosition instead.
        PointerEventData pointer = new PointerEventData();
        Host.Reset();

        Text text = new GameObject("Dialogue Text").AddComponent<Text>();
        // Arguments after the object come in name, value pairs; here the controller's text list
        // gets one Text.
        DialogueController dialogue = Host.Add<DialogueController>(new GameObject("Dialogue"), "_textItems", new[] { text });
        GameObject forward = new GameObject("Forward");
        forward.SetActive(false);
        InventoryManager inventory = Host.Add<InventoryManager>(new GameObject("Inventory"), "_forwardInvButton", forward, "_backwardInvButton", new GameObject("Back"));
        InventoryDrag[] slots = Enumerable.Range(0, 6).Select(i =>
        {
            GameObject slot = new GameObject("Slot" + i, typeof(RectTransform), typeof(Image));
            // The slots sit 100 units apart on one row: x = 50, 150, up to 550, all at y = 50.
            slot.transform.position = new Vector3(100 * i + 50, 50);
            return Host.Add<InventoryDrag>(slot, "_inventoryManager", inventory, "_img", slot.GetComponent<Image>());
        }).ToArray();
        // The manager and its slots refer to each other, so the slot list is set only once both
        // exist. The manager's Awake has already run by then, before these slots were in it.
        Host.Wire(inventory, "_inventoryBois", slots);

        InventoryWorldObject key = Host.Add<InventoryWorldObject>(new GameObject("Key"), "_inventoryManager", inventory, "_dialogueController", dialogue,
            "_winAudio", new GameObject("Win Sound").AddComponent<AudioSource>(), "_displayName", "a small key",
            "invImage", new Sprite("key icon"), "worldImage", new Sprite("key"));
        GameObject doorObject = new GameObject("Jar Door");
        SpriteRenderer door = doorObject.AddComponent<SpriteRenderer>();
        door.sprite = new Sprite("closed door");
        GameObject navigation = new GameObject("Way Through");
        navigation.SetActive(false);
        Host.Add<JarKeyConsumer>(doorObject, "_inventoryManager", inventory, "_dialogueController", dialogue,
            "_expectedObjects", new[] { key }, "_sr", door, "_openDoor", new Sprite("open door"), "_navColl", navigation);
        // One frame delivers Start to every component before any input arrives.
        Host.Step();

        key.OnPointerClick(pointer);
        // One second at the default 1/60 s step is 60 frames, which lets anything the click
        // started over time run on.
        Host.Wait(1f);
        Show("Clicked the key", text, slots[0], door, navigation);

        key.OnPointerClick(pointer);
        Host.Step();
        Show("Clicked it again", text, slots[0], door, navigation);

        slots[0].OnPointerDown(pointer);
        Input.mousePosition = new Vector3(900, 500);
        slots[0].OnDrag(pointer);
        Host.Step();
        // The host does no hit-testing of the pointer, so the door is sent OnMouseEnter by hand.
        doorObject.SendMessage("OnMouseEnter");
        // mouseUp holds until the next Step clears it, so it is set just before the release it
        // belongs to.
        Input.mouseUp = true;
        slots[0].OnPointerUp(pointer);
        Host.Step();
        Show("Dragged the key onto the door and let go", text, slots[0], door, navigation);
        Console.WriteLine("Key still in the inventory: {0}", inventory._currentInventoryObjects.Contains(key) ? "yes" : "no");
    }

    private static void Show(string step, Text text, InventoryDrag slot, SpriteRenderer door, GameObject navigation)
    {
        Image image = slot.GetComponent<Image>();
        // A slot reads "empty" when its Image has no sprite. The door counts as open only when the
        // navigation object is active, whatever sprite it shows.
        Console.WriteLine("{0}:\n  dialogue: \"{1}\"\n  first slot: {2}\n  door: {3}", step, text.text,
            image.sprite ? image.sprite.name : "empty", navigation.activeSelf ? "open (" + door.sprite.name + ")" : "closed (" + door.sprite.name + ")");
    }
}
