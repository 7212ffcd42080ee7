/*
 * Checks the string puzzle: four picked-up beads each belong to one slot at (i, 2), placing any
 * bead shows its large copy at that slot, and the end object opens only when every slot holds its
 * correct bead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StringTests : SceneTest
{
    [Fact]
    public void FourCorrectItemsOnTheStringOpenTheEndAndTheBoyThanks()
    {
        InventoryWorldObject[] beads = Enumerable.Range(0, 4).Select(i => PickUp(Item("bead" + i))).ToArray();
        GameObject end = Inactive();
        ClickToChangeDialogue boy = Add<ClickToChangeDialogue>("_dialogueController", Dialog);
        StringController controller = Add<StringController>("_changeDialogue", boy, "_endNav", end);
        GameObject[] big = new GameObject[4];
        StringSlot[] slots = new StringSlot[4];
        for (int i = 0; i < 4; i++)
        {
            Host.Add<StringObject>(beads[i].gameObject, "_tinyObjectToActivate", Inactive(), "_mainObjectToActivate", big[i] = Inactive());
            slots[i] = Host.Add<StringSlot>(new GameObject("slot", typeof(BoxCollider2D)), "_inventoryManager", Manager, "_expectedObjects", beads,
                "_correctObject", beads[i], "_correlatingTinySpot", new GameObject(), "_stringController", controller);
            slots[i].transform.position = new Vector3(i, 2);
        }
        Host.Wire(controller, "_stringSlots", slots);

        Use(beads[1], slots[0].gameObject);
        Assert.True(big[1].activeSelf);
        Assert.Equal(new Vector3(0, 2), big[1].transform.position);
        // Beads 0 and 1 are swapped across slots 0 and 1, so all four slots are full yet the end
        // stays hidden.
        Use(beads[0], slots[1].gameObject);
        Use(beads[2], slots[2].gameObject);
        Use(beads[3], slots[3].gameObject);
        Assert.False(end.activeSelf);

        // Clicking the filled slots hands their beads back; bead 1 ends in the first inventory
        // slot with its large copy hidden.
        slots[0].OnPointerClick(P);
        slots[1].OnPointerClick(P);
        Assert.False(big[1].activeSelf);
        Assert.Same(beads[1], Slots[0]._heldObject);
        // a full slot refuses the bead: it goes back to the inventory
        Use(beads[1], slots[2].gameObject);
        Assert.Same(beads[1], Slots[0]._heldObject);

        // With beads 0 and 1 in their correct slots the end opens and the slot colliders are
        // disabled; the boy's next line appears 1.5 seconds after his click.
        Use(beads[0], slots[0].gameObject);
        Use(beads[1], slots[1].gameObject);
        Assert.True(end.activeSelf && !slots[0].GetComponent<Collider2D>().enabled);
        boy.OnPointerClick(P);
        Host.Wait(1.5f);
        Assert.Equal("genuinely spectactular! see you soon!", DialogText.text);
    }
}
