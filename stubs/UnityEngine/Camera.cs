// Stand-in for UnityEngine.Camera: a 2D orthographic camera looking along +z from its transform's position.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        float fixedAspect;

        // Screen width over height, unless set.
        public float aspect
        {
            get { return fixedAspect > 0f ? fixedAspect : (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled)
                        return cam;
                }
                return null;
            }
        }

        // Viewport (0,0)-(1,1) spans the camera's view; z is the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            float h = orthographicSize * 2f, w = h * aspect;
            return new Vector3((position.x - cam.x) / w + 0.5f, (position.y - cam.y) / h + 0.5f, position.z - cam.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            float h = orthographicSize * 2f, w = h * aspect;
            return new Vector3(cam.x + (position.x - 0.5f) * w, cam.y + (position.y - 0.5f) * h, cam.z + position.z);
        }

        // Screen points are pixels from the bottom left of Screen.width x Screen.height.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }
    }
}
