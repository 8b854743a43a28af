/*
 * Checks PetCameraManager by building a camera with a follow target and a look target, stepping
 * frames and comparing positions to three decimals. The statics follow and pet hold the targets
 * made by the latest Camera call, so the asserts and later moves act on those.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    static Transform follow;
    static Transform pet;

    static PetCameraManager Camera(Vector3 start)
    {
        follow = new GameObject("Follow").transform;
        pet = new GameObject("CatAA").transform;
        return Build.Add<PetCameraManager>("Main Camera", c =>
        {
            c.transform.position = start;
            c.camera_control = new PetCameraManager.CameraControl { camera = c.transform, target_to_follow = follow, target_to_lookat = pet };
        });
    }

    static void AssertAt(Vector3 expected, Transform t)
    {
        Assert.Equal(expected.x, t.position.x, 3);
        Assert.Equal(expected.y, t.position.y, 3);
        Assert.Equal(expected.z, t.position.z, 3);
    }

    [Fact]
    public void CameraFollowsLooksAndKeepsToEachRoomsBounds()
    {
        Build.Clean();
        Input.acceleration = new Vector3(0, -0.2f, -0.5f);
        PetStatusController status = Build.Add<PetStatusController>("GameController");
        PetCameraManager cam = Camera(new Vector3(3, 3, 3));
        // Asserted before any frame, so the value is taken when the camera is activated, from the
        // acceleration set above it.
        Assert.Equal(-0.8f, cam.device_default_rotation.y, 3);
        Assert.Equal(0.5f, cam.device_default_rotation.z, 3);

        follow.position = new Vector3(0, 2, -3);
        EngineLoop.Step(0.1f);
        // After 0.1 s the camera's z must have left 3 by at least 0.1 without passing the target's
        // -3; one more second must bring it onto the target.
        Assert.InRange(cam.transform.position.z, -3, 2.9f);
        EngineLoop.Step(1);
        AssertAt(follow.position, cam.transform);
        Quaternion look = Quaternion.LookRotation(pet.position - cam.transform.position);
        Assert.Equal(look.x, cam.transform.rotation.x, 3);
        Assert.Equal(look.w, cam.transform.rotation.w, 3);

        follow.position = new Vector3(20, 20, 20);
        EngineLoop.Step(1);
        // A target far outside the room shows the limits: in the dining room the camera stops at
        // (6.8, 3.5, 5).
        AssertAt(new Vector3(6.8f, 3.5f, 5), cam.transform);
        // Changing the room in the shared status changes the limits, so the same target now gives
        // (18.5, 3.5, 0.11).
        status._currentIndoorStatue = PetStatusController.EnumIndoorStatus.BedRoom;
        EngineLoop.Step(1);
        AssertAt(new Vector3(18.5f, 3.5f, 0.11f), cam.transform);

        // Outdoors the same target gives (0, 10, 43), so the limits depend on the scene as well as
        // the room.
        Build.Clean("Outdoor");
        cam = Camera(Vector3.zero);
        follow.position = new Vector3(20, 20, 20);
        EngineLoop.Step(1);
        AssertAt(new Vector3(0, 10, 43), cam.transform);
    }
}
