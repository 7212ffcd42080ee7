/*
 * Rebuilds a shared scene before every test: a dialogue line, an inventory manager with forward
 * and back buttons, and six slots. Its helpers create and wire components, make items, and drive
 * pickup and drag-and-drop through the Input fields. Host and Input are static, which is why the
 * assembly turns off parallel tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the host: a fresh scene, objects built from the game's classes and wired as a scene file would.
public abstract class SceneTest
{
    /// <summary>
    /// Handlers are called directly, so every call passes this one pointer event.
    /// </summary>
    protected static readonly PointerEventData P = new PointerEventData();
    protected DialogueController Dialog;
    protected Text DialogText;
    protected InventoryManager Manager;
    protected List<InventoryDrag> Slots;
    protected GameObject Forward;
    protected GameObject Back;

    protected SceneTest()
    {
        // Runs first, so nothing from the previous test remains.
        Host.Reset();
        DialogText = Add<Text>();
        Dialog = Add<DialogueController>("_textItems", new[] { DialogText });
        Forward = Inactive("Forward");
        Back = Inactive("Back");
        Manager = Add<InventoryManager>("_forwardInvButton", Forward, "_backwardInvButton", Back);
        // Slot i sits at screen x 100 * i + 50, y 50, so slot 0 is at (50, 50) and slot 5 at (550,
        // 50).
        Slots = Enumerable.Range(0, 6).Select(i =>
        {
            GameObject slot = new GameObject("Slot" + i, typeof(RectTransform), typeof(Image));
            slot.transform.position = new Vector3(100 * i + 50, 50);
            return Host.Add<InventoryDrag>(slot, "_inventoryManager", Manager, "_img", slot.GetComponent<Image>());
        }).ToList();
        // The list is wired in only after the slots exist, since each slot is built pointing at
        // the manager.
        Host.Wire(Manager, "_inventoryBois", Slots);
        Host.Step();
    }

    protected static T Add<T>(params object[] fields) where T : Component
    {
        // The GameObject is named after the component type, and fields come as name and value
        // pairs.
        return Host.Add<T>(new GameObject(typeof(T).Name), fields);
    }

    protected static GameObject Inactive(string name = "GameObject")
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected InventoryWorldObject Item(string name, params object[] fields)
    {
        InventoryWorldObject item = Add<InventoryWorldObject>("_inventoryManager", Manager, "_dialogueController", Dialog, "_winAudio", Add<AudioSource>(),
            "_displayName", name, "invImage", new Sprite(name + " icon"), "worldImage", new Sprite(name));
        // The extra fields, such as roster settings, are wired on top of the defaults.
        return Host.Wire(item, fields);
    }

    // Click the item in the world, let it rise, click it again: it goes into the inventory.
    protected InventoryWorldObject PickUp(InventoryWorldObject item)
    {
        item.OnPointerClick(P);
        Host.Wait(0.6f);
        item.OnPointerClick(P);
        Host.Step();
        return item;
    }

    protected InventoryDrag SlotOf(InventoryWorldObject item)
    {
        // First throws when no slot holds the item, so Use fails at once for an item never picked
        // up.
        return Slots.First(s => s._heldObject == item);
    }

    // Press the item's slot, drag it over the target (which gets OnMouseEnter) and release it there.
    protected void Use(InventoryWorldObject item, GameObject target)
    {
        InventoryDrag slot = SlotOf(item);
        slot.OnPointerDown(P);
        Input.mouseHeld = true;
        // Drop targets that need a position are placed at (900, 500).
        Input.mousePosition = new Vector3(900, 500);
        slot.OnDrag(P);
        Host.Step();
        if (target != null) { target.SendMessage("OnMouseEnter"); }
        Input.mouseHeld = false;
        // The up flag is set before OnPointerUp, so code reading Input during the release sees it.
        Input.mouseUp = true;
        slot.OnPointerUp(P);
        Host.Step();
    }
}
