/*
 * Each frame, moves a camera toward a follow target and turns it to face a look-at target, keeping
 * its position inside a box. The box is chosen from the active scene's name and, indoors, from the
 * pet's current room. PetCameraManager itself only forwards Update to its serializable
 * CameraControl, whose transforms are assigned in the Inspector.
 */
using UnityEngine;

public class PetCameraManager : MonoBehaviour {


    public PetMove airplane;

    public Vector3 device_default_rotation;

    public CameraControl camera_control;
    [System.Serializable]
    public class CameraControl
    {
        public Transform camera;                // camera object
        public Transform target_to_follow;      // the camera's position based on this target_position transform
        public Transform target_to_lookat;      // the camera's rotation to this target_position transform

        /// <summary>
        /// The fraction of the remaining gap covered per second. At 60 frames a second, 3.33 moves
        /// the camera about 5.5 percent of the way to the target each frame.
        /// </summary>
        public float follow_smoothness = 3.33f;
        public float lookat_smoothness = 3.33f;

        private float min_x;
        private float max_x;

        private float min_y;
        private float max_y;

        private float min_z;
        private float max_z;

        private Vector3  snap                    = Vector3.zero;          // temp variable

            public void Update()
            {

                // Slerp clamps its fraction to 1, so after a long frame the camera lands on the
                // target instead of passing it.
                snap = Vector3.Slerp(camera.position, target_to_follow.position, follow_smoothness * Time.deltaTime);

                snap = ReturnCameraBound();


                // Look-at uses the new, clamped position and a rate five times lookat_smoothness.
                camera.position = snap;



                // to lookat

                camera.rotation = Quaternion.Slerp(camera.rotation, Quaternion.LookRotation(target_to_lookat.position - camera.position), lookat_smoothness * Time.deltaTime * 5);
            }

            // 限制最大最小值
            private Vector3 ReturnCameraBound() {

                SetCameraBound();

                // Each axis is clamped on its own. For example, outdoors an x of -70 becomes -67
                // while y and z are left unchanged.
                if (snap.x <= min_x)
                {
                    snap.Set(min_x, snap.y, snap.z);
                }
                if (snap.x >= max_x)
                {
                    snap.Set(max_x, snap.y, snap.z);
                }
                if (snap.y <= min_y)
                {
                    snap.Set(snap.x, min_y, snap.z);
                }
                if (snap.y >= max_y)
                {
                    snap.Set(snap.x, max_y, snap.z);
                }

                if (snap.z <= min_z)
                {
                    snap.Set(snap.x, snap.y, min_z);
                }
                if (snap.z >= max_z)
                {
                    snap.Set(snap.x, snap.y, max_z);
                }


                return snap;
            }

            /// <summary>
            /// The bounds are recomputed every frame. In a scene matching neither name, or indoors
            /// in a room other than the two listed, they keep their previous values. Those values
            /// start at zero, which pins the camera to the origin until a known scene sets them.
            /// </summary>
            private void SetCameraBound() {
                string scene_name = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

                // The indoor name is checked first with Contains, so a scene whose name contains
                // both names is treated as indoor.
                if (scene_name.Contains(GamedataValue.Scene_Name_Indoor))
                {
                    if(PetStatusController.GetSingleton()._currentIndoorStatue == PetStatusController.EnumIndoorStatus.DiningRoom) {
                        min_x = -6.8f;
                        max_x = 6.8f;
                        min_y = 1.0f;
                        max_y = 3.5f;
                        min_z = -5.0f;
                        max_z = 5.0f;
                    }
                    else if (PetStatusController.GetSingleton()._currentIndoorStatue == PetStatusController.EnumIndoorStatus.BedRoom) {
                        min_x = 7.6f;
                        max_x = 18.5f;
                        min_y = 1.0f;
                        max_y = 3.5f;
                        min_z = -7.0f;
                        max_z = 0.11f;
                    }
                    
                }
                else if (scene_name.Contains(GamedataValue.Scene_Name_Outoor))
                {
                    min_x = -67.0f;
                    max_x = 0f;

                    min_y = 2f;
                    max_y = 10f;

                    min_z = 43f;
                    max_z = 74f;
                }
            }
	}

	private void Awake()
	{
        ResetDeviceDefaultRotation(); 
	}


    void Update()
    {
        camera_control.Update();
    }


    public void ResetDeviceDefaultRotation()
    {
        // Stores the difference between straight down and the current accelerometer reading. Awake
        // captures it once at startup, and the method is public so it can be called again to
        // recalibrate.
        device_default_rotation = Vector3.down - Input.acceleration;
    }
}
