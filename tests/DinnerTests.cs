/*
 * Tests the garden dinner puzzle and its ending. Holding one gardenvegDrag turns off the other veg
 * colliders until release, and a frame step moves the held veg to the pointer. Touching the swap
 * object gives it the tiny sprite, and leaving the bowl before release keeps its tiny object
 * hidden. Then each of four veg released inside the bowl hides itself and shows its tiny copy, and
 * only the click after the fourth makes VegBowl give its item and hide itself and the old bowl.
 * The second test puts the rodent on a PlateConsumer and the bowl on a BowlConsumer, which
 * together reveal the end navigation and the farewell.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DinnerTests : SceneTest
{
    [Fact]
    public void FourVegDraggedIntoTheBowlGiveTheBowlItem()
    {
        InventoryWorldObject item = Item("bowl");
        item.gameObject.SetActive(false);
        Collider2D bowl = Add<BoxCollider2D>(), swap = Add<BoxCollider2D>();
        bowl.transform.position = new Vector3(2, 1);
        VegBowl vegBowl = Add<VegBowl>("_bowlInventoryObj", item, "_oldBowl", bowl.gameObject);
        GameObject[] tiny = new GameObject[4];
        gardenvegDrag[] veg = Enumerable.Range(0, 4).Select(i =>
        {
            GameObject go = new GameObject("v", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer));
            // The assignment inside the argument list keeps each veg's tiny object for the checks
            // below.
            return Host.Add<gardenvegDrag>(go, "_swapObj", swap.gameObject, "_bowl", bowl.gameObject, "_tinyVegObj", tiny[i] = Inactive(),
                "_spriteRenderer", go.GetComponent<SpriteRenderer>(), "_tinyVeg", new Sprite("tiny"), "_vegBowl", vegBowl, "_rb", go.GetComponent<Rigidbody2D>());
        }).ToArray();
        foreach (gardenvegDrag v in veg)
        {
            // Each veg gets the colliders of the other three only, never its own.
            Host.Wire(v, "_otherVegColliders", veg.Where(o => o != v).Select(o => o.GetComponent<Collider2D>()));
        }

        veg[0].OnPointerDown(P);
        Assert.False(veg[1].GetComponent<Collider2D>().enabled);
        Input.mousePosition = Camera.main.WorldToScreenPoint(bowl.transform.position);
        Host.Step();
        Assert.Equal(bowl.transform.position, veg[0].transform.position);
        veg[0].SendMessage("OnTriggerEnter2D", swap);
        Assert.Equal("tiny", veg[0].GetComponent<SpriteRenderer>().sprite.name);
        veg[0].SendMessage("OnTriggerEnter2D", bowl);
        // Entering and then leaving the bowl before release must not count as a drop, as the
        // hidden tiny object then shows.
        veg[0].SendMessage("OnTriggerExit2D", bowl);
        veg[0].OnPointerUp(P);
        Assert.True(veg[1].GetComponent<Collider2D>().enabled);
        Assert.False(tiny[0].activeSelf);

        for (int i = 0; i < 4; i++)
        {
            // A click before every drop, even with none inside, shows the bowl gives nothing until
            // all four veg are in.
            vegBowl.OnPointerClick(P);
            Assert.False(item.gameObject.activeSelf);
            veg[i].OnPointerDown(P);
            veg[i].SendMessage("OnTriggerEnter2D", bowl);
            veg[i].OnPointerUp(P);
            Assert.True(tiny[i].activeSelf && !veg[i].gameObject.activeSelf);
        }
        vegBowl.OnPointerClick(P);
        Host.Wait(0.6f);
        Assert.True(item._risenToCenter);
        Assert.Equal("bowl", DialogText.text);
        Assert.False(bowl.gameObject.activeSelf || vegBowl.gameObject.activeSelf);
    }

    [Fact]
    public void RodentOnThePlateAndBowlOnTheTableEndDinner()
    {
        InventoryWorldObject rodent = PickUp(Item("rodent")), bowl = PickUp(Item("bowl"));
        GameObject end = Inactive(), onPlate = Inactive(), onTable = Inactive();
        WinController win = Add<WinController>("_endNav", end, "_dialogueController", Dialog);
        PlateConsumer plate = Add<PlateConsumer>("_inventoryManager", Manager, "_expectedObjects", new[] { rodent }, "_rodentOnPlate", onPlate, "_winController", win);
        Animator stir = Add<Animator>();
        BowlConsumer table = Add<BowlConsumer>("_inventoryManager", Manager, "_expectedObjects", new[] { bowl },
            "_bowlOnTable", onTable, "_stirAnimator", stir, "_winController", win);

        Use(bowl, plate.gameObject);
        // The bowl used on the plate is refused and goes back to the second slot.
        Assert.Same(bowl, Slots[1]._heldObject);
        Host.Wait(0.1f);
        Use(rodent, plate.gameObject);
        Assert.True(onPlate.activeSelf && !end.activeSelf);
        Use(bowl, table.gameObject);
        Assert.True(onTable.activeSelf && end.activeSelf);
        Host.Wait(1.2f);
        Assert.Equal("thank you, see you next week!", DialogText.text);
        // A click on the table afterwards sets Stir exactly once.
        table.OnPointerClick(P);
        Assert.Equal(new[] { "Stir" }, stir.triggers);
    }
}
