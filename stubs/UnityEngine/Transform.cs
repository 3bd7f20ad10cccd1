// Stand-in for the game engine's Transform (UnityEngine): place, turn and size in a parent-child
// tree. Plain: a parent's scale does not carry to its children. Not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        // Setting the parent keeps the place and turn in the world.
        public Transform parent
        {
            get => _parent;
            set
            {
                var p = position; var r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = p; rotation = r;
            }
        }

        public Transform root => _parent == null ? this : _parent.root;

        internal IEnumerable<Transform> Descendants() =>
            new[] { this }.Concat(children.ToList().SelectMany(c => c.Descendants()));

        // A child by name, or by a path such as "turret/barrel".
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c && c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string path) => Find(path);

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 point)
        {
            if ((point - position).magnitude > 1e-6f) rotation = Quaternion.LookRotation(point - position);
        }

        public void Rotate(Vector3 euler) => Rotate(euler.x, euler.y, euler.z);
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        /// <summary>
        /// TransformPoint and InverseTransformPoint leave out localScale in this stub, while
        /// Unity's also apply the transform's scale.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
    }
}
