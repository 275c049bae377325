/*
 * These tests drive the player-animal scripts the way a player would: drags and releases on a
 * Joystick, button methods, and frames of game time. They then check positions, Animator values,
 * animation names and flags. The last test sends collision messages by hand to check that
 * DogCollider takes only the first grain sack it touches and carries it along. Each test builds
 * the objects it needs.
 */
using UnityEngine;
using Xunit;

public class DogTests : Host
{
    [Fact]
    public void DogWalksWithTheStickAndStopsOnRelease()
    {
        Dog dog = MakeDog();
        Joystick stick = dog.moveJoystickObject.GetComponent<Joystick>();
        // A 0.6 step in 0.1 s means 6 units per second at full stick, and speedFinal must show the
        // same 6.
        Drag(stick, 0f, 100f);
        Run(0.1f);
        Assert.Equal(0.6f, dog.transform.position.z, 3);
        Assert.Equal(6f, dog.anim.GetFloat("speedFinal"));
        // The z position must fall from 0.6 to 0.3, which is half the forward step, for a drag a
        // quarter as long.
        Drag(stick, 0f, -25f);
        Run(0.1f);
        Assert.Equal(0.3f, dog.transform.position.z, 3);
        Drag(stick, 50f, 0f);
        Run(1f);
        Assert.True(dog.transform.TransformDirection(Vector3.forward).x > 0.2f);
        // OnPointerUp ignores its argument, so null is enough to centre the stick.
        stick.OnPointerUp(null);
        Vector3 at = dog.transform.position;
        Run(0.2f);
        // Once the stick is released, the dog must stay put and speedFinal must drop to 0.
        Near(at, dog.transform.position);
        Assert.Equal(0f, dog.anim.GetFloat("speedFinal"));
    }

    [Fact]
    public void JumpSniffAndGroundCheck()
    {
        Dog dog = MakeDog();
        BoxCollider ground = Make<BoxCollider>("Ground");
        ground.transform.position = new Vector3(0f, -0.5f, 0f);
        ground.size = new Vector3(20f, 1f, 20f);
        Run(0.1f);
        dog.JumpButton_Click();
        Run(0.9f);
        // The jump must still be on after 0.9 s and over by 1.1 s.
        Assert.True(dog.isJump);
        Run(0.2f);
        Assert.False(dog.isJump);

        dog.SniffBtnClick();
        Run(0.5f);
        // The sniff lasts at least 0.5 s and ends within 1.5 s, and a second click after that
        // starts it again.
        Assert.True(dog.isSniffed);
        Run(1f);
        Assert.False(dog.isSniffed);
        dog.SniffBtnClick();
        Run(0.2f);
        Assert.True(dog.isSniffed);
        Run(1f);

        Animation model = dog.BearObject.animation;
        Assert.True(dog.CheckRaycasting());
        Assert.True(model.IsPlaying("Walk"));
        dog.OnRunButtonDown();
        Assert.True(dog.CheckRaycasting());
        Assert.True(model.IsPlaying("Run"));
        // The ground spans x from -10 to 10, so at x = 30 CheckRaycasting fails and the model
        // switches to Smell.
        dog.transform.position = new Vector3(30f, 0f, 0f);
        Assert.False(dog.CheckRaycasting());
        Assert.True(model.IsPlaying("Smell"));
    }

    [Fact]
    public void BearWalksAndJumps()
    {
        Joystick stick = Make<Joystick>("Stick");
        GameObject go = new GameObject("Bear");
        go.AddComponent<CharacterController>();
        go.AddComponent<Animation>();
        Bear1 bear = go.AddComponent<Bear1>();
        bear.moveJoystickObject = stick.gameObject;
        bear.BearObject = go;
        Drag(stick, 0f, 50f);
        Run(1f);
        // Full forward for 1 s gives 5 units. Full back for 0.4 s then gives 3, which is 2 units
        // at the same 5 per second.
        Assert.Equal(5f, bear.transform.position.z, 2);
        Assert.True(go.animation.IsPlaying("Run"));
        Drag(stick, 0f, -50f);
        Run(0.4f);
        Assert.Equal(3f, bear.transform.position.z, 2);
        Assert.True(go.animation.IsPlaying("Walk"));
        stick.OnPointerUp(null);
        bear.JumbButton_OnClick(null);
        Run(0.2f);
        // The jump starts from y = 0 with the stick released: above 0.3 after 0.2 s, and back on y
        // = 0 one second later.
        Assert.True(bear.transform.position.y > 0.3f);
        Run(1f);
        Assert.Equal(0f, bear.transform.position.y);
    }

    [Fact]
    public void DogCarriesOnlyTheFirstGrainSack()
    {
        DogCollider dog = Make<DogCollider>("Dog", "Dog");
        BoxCollider sack = Make<BoxCollider>("Sack", "GrainSack"), other = Make<BoxCollider>("Sack2", "GrainSack");
        sack.transform.position = new Vector3(1f, 0f, 0f);
        dog.gameObject.SendMessage("OnCollisionEnter", new Collision(sack));
        dog.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
        // Only the first sack becomes the dog's child and has its collider disabled.
        Assert.Same(dog.transform, sack.transform.parent);
        Assert.False(sack.enabled);
        Assert.Null(other.transform.parent);
        Assert.True(other.enabled);
        dog.transform.position = new Vector3(5f, 0f, 0f);
        // The sack keeps its x offset of 1 as a child, so moving the dog to x = 5 puts the sack at
        // 6.
        Assert.Equal(6f, sack.transform.position.x, 3);
    }
}
