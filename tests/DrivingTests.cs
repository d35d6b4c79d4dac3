using UnityEngine;
using Xunit;

public class DrivingTests : GameTest {
    readonly CarController car;

    public DrivingTests() {
        Play("click Menu Play", "click LevelSelect StartLevel 0", "enter CarDoor Player", "click CarDoor EnterCar");
        car = Get<CarController>("PlayerCar");
    }

    [Fact]
    public void GasDrivesAllWheelsFadingWithSpeedAndReverseTurnsIt() {
        Play("touch Gas 1150 150", "wait 0.2");
        float gas = car.throttle.val;
        Assert.InRange(gas, 0.5f, 1f);
        Assert.Equal(gas * 5000, car.wheelRL.motorTorque, 2);
        Assert.Equal(gas * 5000, car.wheelFR.motorTorque, 2);
        Get<Rigidbody>("PlayerCar").velocity = car.transform.forward * 5;
        Play("wait 0.02");
        Assert.Equal(car.throttle.val * 2500, car.wheelFL.motorTorque, 2);
        Get<Rigidbody>("PlayerCar").velocity = car.transform.forward * 16;
        Play("wait 0.02");
        Assert.Equal(0, car.wheelRR.motorTorque);
        Get<Rigidbody>("PlayerCar").velocity = new Vector3();
        Play("click Reverse Switch");
        Assert.Equal(-car.throttle.val * 5000, car.wheelRR.motorTorque, 2);
        Assert.True(Shown("GasReverse") && Shown("ReverseImage") && !Shown("GasForward") && !Shown("ForwardImage"));
        Play("release Gas", "wait 2");
        Assert.True(car.throttle.val < 0.01f);
    }

    [Fact]
    public void BrakeHoldsTheRearWheelsWhileTouched() {
        Play("touch Brake 1000 150");
        Assert.Equal((0f, 50000f, 50000f), (car.wheelFL.brakeTorque, car.wheelRL.brakeTorque, car.wheelRR.brakeTorque));
        Play("release Brake");
        Assert.Equal(0, car.wheelRL.brakeTorque);
    }

    [Fact]
    public void SteeringWheelTurnsWithTheFingerWithinItsRangeAndReturns() {
        SteerController steer = car.controller;
        Play("touch Steer 200 250", "touch Steer 300 150");
        Assert.Equal(Mathf.PI / 2, steer.angle, 3);
        Assert.Equal(0, steer.left.input);
        Assert.Equal(0.5f, steer.right.input, 3);
        Assert.Equal(Mathf.PI / 2 * 20, car.wheelFL.steerAngle, 2);
        Assert.Equal(270, Find("Steer").transform.eulerAngles.z, 1);
        Play("touch Steer 200 50", "touch Steer 100 150", "touch Steer 200 250");
        Assert.Equal(Mathf.PI, steer.angle, 3);
        Play("release Steer", "wait 3");
        Assert.InRange(steer.angle, 0, 0.01f);
        Play("touch Steer 200 250", "touch Steer 100 150");
        Assert.Equal(0.5f, steer.left.input, 3);
    }

    [Fact]
    public void HardCrashesCostLivesUntilTheGameIsOver() {
        PlayerCar playerCar = Get<PlayerCar>("PlayerCar");
        Play("hit PlayerCar 5");
        Assert.Equal(10, playerCar.lifes);
        Play("hit PlayerCar 6");
        Assert.Equal(9, playerCar.lifes);
        Assert.Equal(0.9f, playerCar.lifeBar.mask.anchorMax.x, 3);

        GameObject carrier = new GameObject("Carrier");
        playerCar.transform.SetParent(carrier.transform);
        ContactPoint contact = new ContactPoint { thisCollider = carrier.AddComponent<SphereCollider>() };
        playerCar.gameObject.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { contact }, relativeVelocity = new Vector3(9, 0, 0) });
        Assert.Equal(9, playerCar.lifes);

        playerCar.lifes = 1;
        Play("hit PlayerCar 9");
        Assert.True(Shown("Fail"));
    }

    [Fact]
    public void PoliceChaseTheCarOnceItIsSeen() {
        PlayerCar playerCar = Get<PlayerCar>("PlayerCar");
        Transform police = Find("Police").transform;
        Play("enter PoliceVision Player", "enter PoliceVision Finisher");
        Assert.False(playerCar.underChase);
        Assert.Equal(10, playerCar.lifes);

        playerCar.transform.position = new Vector3(5, 1, 5);
        playerCar.transform.rotation = Quaternion.identity;
        Play("enter PoliceVision PlayerCar");
        Assert.True(playerCar.underChase && !Get<PoliceVision>("PoliceVision").enabled);
        Assert.Equal(9, playerCar.lifes);
        Assert.InRange((police.position - new Vector3(5, 0, -2)).magnitude, 0, 1e-4f);
        Assert.InRange((police.forward - Vector3.forward).magnitude, 0, 1e-4f);
        RCCCarCamera camera = Get<RCCCarCamera>("CarCamera");
        Assert.Same(police, camera.playerCar);
        Assert.Equal((7f, 3f, 2.5f), (camera.distance, camera.height, camera.heightOffset));

        Play("wait 3.1");
        Assert.Equal(8, playerCar.lifes);
        Get<Rigidbody>("PlayerCar").velocity = new Vector3(0, 0, 1);
        Play("wait 4", "enter PoliceVision PlayerCar");
        Assert.Equal(8, playerCar.lifes);

        SphereCollider sensor = Get<SphereCollider>("PoliceVision");
        Rigidbody body = Get<Rigidbody>("PoliceVision");
        Assert.True(sensor.isTrigger && sensor.radius == 1 && body.isKinematic && !body.useGravity);
    }
}
