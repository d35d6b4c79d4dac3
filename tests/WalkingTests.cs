using UnityEngine;
using Xunit;

public class WalkingTests : GameTest {
    public WalkingTests() {
        // xUnit builds a new instance for every test, so each test starts fresh in level 0.
        Play("click Menu Play", "click LevelSelect StartLevel 0");
    }

    [Fact]
    public void JoystickDrivesTheWalkAnimationEasingTowardIt() {
        PlayerMoveController joystick = Get<PlayerMoveController>("Joystick");
        Animator animator = Get<Animator>("Player");
        // These values fit a joystick centred at (150, 150) with a 100-pixel reach: (210-150)/100
        // = 0.6 and (230-150)/100 = 0.8. Release puts it back at x = 150.
        Play("touch Joystick 210 230");
        Assert.Equal(0.6f, joystick.axisX, 4);
        Assert.Equal(0.8f, joystick.axisY, 4);
        Assert.Equal((210f, 230f), (joystick.joystick.position.x, joystick.joystick.position.y));
        // The animator eases toward the stick, so both parameters start small and need the wait to
        // settle.
        Assert.Equal(0.04f, animator.GetFloat("Speed"), 4);
        Assert.Equal(0.04f, animator.GetFloat("Direction"), 4);
        Play("wait 1");
        Assert.Equal(1, animator.GetFloat("Speed"));
        Assert.Equal(0.4f, animator.GetFloat("Direction"), 4);
        Play("touch Joystick 165 150");
        Assert.Equal(0.15f, joystick.axisX, 4);
        Assert.Equal(165f, joystick.joystick.position.x, 3);
        Play("wait 1");
        Assert.Equal(0, animator.GetFloat("Direction"));
        Play("release Joystick");
        Assert.Equal((0f, 0f, 150f), (joystick.axisX, joystick.axisY, joystick.joystick.position.x));

        // With no joystick attached, the controller reads the Vertical axis, and Speed follows it
        // within 0.02 s.
        Get<MovementController>("Player").input = null;
        Host.axes["Vertical"] = 0.5f;
        Play("wait 0.02");
        Assert.Equal(0.5f, animator.GetFloat("Speed"));
    }

    [Fact]
    public void CamerasFollowTheCharacter() {
        Transform player = Find("Player").transform;
        Get<CharacterController>("Player").velocity = new Vector3(10, 0, 0);
        Play("wait 5");
        Transform playerCamera = Find("PlayerCamera").transform;
        Assert.True(playerCamera.position.z < player.position.z && playerCamera.position.y > player.position.y);
        Assert.Equal(54, Get<Camera>("PlayerCamera").fieldOfView, 3);
        Assert.Equal(10, playerCamera.eulerAngles.z, 2);

        Transform follower = Find("FollowCamera").transform;
        Assert.InRange((follower.position - (player.position + new Vector3(0, 3, -6))).magnitude, 0, 0.01f);
        Assert.InRange(Vector3.Dot(follower.forward, (player.position - follower.position).normalized), 0.9999f, 1.0001f);
        // Moving the player 2 back while the hit holds the camera still leaves the offset at z =
        // -4 instead of -6.
        player.position = player.position + new Vector3(0, 0, -2);
        Play("hit FollowCamera 1");
        Play("wait 1");
        Assert.InRange(Vector3.Dot(follower.forward, (player.position - follower.position).normalized), 0.9999f, 1.0001f);
        Assert.InRange((follower.position - (player.position + new Vector3(0, 3, -4))).magnitude, 0, 0.01f);
        player.position = player.position + new Vector3(0, 0, 10);
        Play("wait 5");
        // After 5 s of free following, the camera is back at the (0, 3, -6) offset.
        Assert.InRange((follower.position - (player.position + new Vector3(0, 3, -6))).magnitude, 0, 0.01f);
    }

    [Fact]
    public void PlayerAtTheDoorGetsIntoTheCar() {
        Assert.True(!Shown("GetIn") && Shown("OnFootControls") && !Shown("InCarControls"));
        // Only the Player entering shows the prompt; the car passing through the trigger neither
        // shows nor clears it.
        Play("enter CarDoor PlayerCar");
        Assert.False(Shown("GetIn"));
        Play("enter CarDoor Player");
        Assert.True(Shown("GetIn"));
        Play("leave CarDoor Player");
        Assert.False(Shown("GetIn"));
        Play("enter CarDoor Player", "enter CarDoor PlayerCar", "leave CarDoor PlayerCar");
        Assert.True(Shown("GetIn"));

        CarEnter door = Get<CarEnter>("CarDoor");
        RCCEnterExitCar car = door.car;
        // With no car assigned, clicking does nothing and the prompt stays up.
        door.car = null;
        Play("click CarDoor EnterCar");
        Assert.True(Shown("GetIn") && !Get<Player>("Player").inCar);
        door.car = car;
        Play("click CarDoor EnterCar");
        Assert.True(Get<Player>("Player").inCar && !Shown("GetIn") && !Shown("OnFootControls") && Shown("InCarControls"));
        Assert.Same(car.transform, Find("Player").transform.parent);
        Play("leave CarDoor Player", "enter CarDoor Player");
        Assert.False(Shown("GetIn"));
    }

    [Fact]
    public void TrafficDrivesTheWayPointLoopAndStopsForThePlayer() {
        CarAI traffic = Get<CarAI>("TrafficCar");
        Transform wayPoint1 = Find("WayPoint1").transform;
        Assert.False(Get<Renderer>("WayPoint1").enabled);
        Assert.Equal(0.5f, traffic.transform.position.y);
        Assert.InRange(Vector3.Dot(traffic.transform.forward, new Vector3(1, 0, 1).normalized), 0.9999f, 1.0001f);
        Assert.Equal(wayPoint1.position.x, traffic.transform.position.x, 3);

        Play("wait 1");
        float x = traffic.transform.position.x;
        Assert.InRange(x, wayPoint1.position.x + 3, wayPoint1.position.x + 8);
        Assert.NotEqual(0, Find("TrafficWheelF").transform.eulerAngles.x);
        // The traffic car stays put while the player is inside its trigger.
        Play("enter TrafficTrigger Player", "wait 1");
        Assert.Equal(x, traffic.transform.position.x);
        Play("leave TrafficTrigger Player", "wait 13");
        Assert.Same(Get<WayPoint>("WayPoint2"), traffic.currWayPoint);
        Assert.Equal(30, traffic.transform.position.x, 2);
    }
}
