/*
 * Declares the entry points of the native Descension.dll that the editor calls for the game loop,
 * maps, editing modes, camera, object hierarchy, components, pool files and terraforming. The
 * class keeps no state of its own, and game objects and components cross the boundary only as
 * IntPtr handles. Strings go in as StringBuilder with ANSI marshalling. Strings coming back arrive
 * either in a caller-supplied StringBuilder or as a raw IntPtr.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DescendEd.Source
{
    unsafe class GameHooks
    {
//_____Exported from Descension.dll___________________________________________________________________________
        [StructLayout(LayoutKind.Sequential)]
        public struct CameraInfo
        {
            /// <summary>
            /// Sequential layout keeps these six floats in declared order so CameraGetInfo can
            /// write them in place; reordering or adding fields changes what each one receives.
            /// </summary>
            public float X;
            public float Y;
            public float Z;
            public float Yaw;
            public float Pitch;
            public float Zoom;
        };

        [DllImport("Descension.dll")]
        public static extern int StartGame(IntPtr handle);

        [DllImport("Descension.dll")]
        public static extern void UpdateGame();

        [DllImport("Descension.dll")]
        public static extern void ShutdownGame();

        [DllImport("Descension.dll")]
        public static extern void ResizeWindow(float w, float h);

        [DllImport("Descension.dll")]
        public static extern void NewMap(UInt32 w, UInt32 h);

        [DllImport("Descension.dll")]
        public static extern void PlayLevel();

        [DllImport("Descension.dll")]
        public static extern void StopLevel();

        [DllImport("Descension.dll")]
        public static extern void SetCollisionMode();

        [DllImport("Descension.dll")]
        public static extern void SetSceneMode();

        [DllImport("Descension.dll")]
        public static extern void SetTerraformMode();

        /// <summary>
        /// A StringBuilder is marshalled as an in/out buffer of ANSI characters, so the native side
        /// can also write into it.
        /// </summary>
        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void ExportCollision(StringBuilder path);
        
        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void LoadMap(StringBuilder path);

        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void SaveMap(StringBuilder path);

        [DllImport("Descension.dll")]
        public static extern void SelectGameObject(IntPtr gameObject, bool addToSelection);

        [DllImport("Descension.dll")]
        public static extern void SetXYZSnap(float x, float y, float z);

        [DllImport("Descension.dll")]
        public static extern void SetRotationSnap(float rot);

        [DllImport("Descension.dll")]
        public static extern void Focus(bool focus);

        [DllImport("Descension.dll")]
        public static extern void ZoomBy(int zoomAmount);

        [DllImport("Descension.dll")]
        public static extern void SetGridVisibility(bool visible);

        [DllImport("Descension.dll")]
        public static extern void SetCollisionVisibility(bool visible);

        [DllImport("Descension.dll")]
        public static extern void ReloadResources(bool materials, bool models);

        /// <summary>
        /// Passed by ref, so the native side fills the caller's struct directly.
        /// </summary>
        [DllImport("Descension.dll")]
        public static extern void CameraGetInfo(ref CameraInfo info);

        /// <summary>
        /// Pairs with GetGameObject, whose UInt32 index has the same type as this count, so indexes
        /// from 0 to count minus one can be walked under a handle.
        /// </summary>
        [DllImport("Descension.dll")]
        public static extern UInt32 GetGameObjectCount(IntPtr gameObject);

        [DllImport("Descension.dll")]
        public static extern IntPtr GetGameObject(IntPtr parent, UInt32 index);

        [DllImport("Descension.dll")]
        public static extern IntPtr GetSelectedGameObject();

        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void CreateAnonymousGameObject(StringBuilder path, IntPtr parent);

        [DllImport("Descension.dll")]
        public static extern int GetPoolFileCount();

        /// <summary>
        /// No length is passed, so the caller's StringBuilder needs enough capacity for the whole
        /// path before the call.
        /// </summary>
        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void GetPoolFilePath(int id, StringBuilder path);

        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void LinkPoolFile(StringBuilder path);

        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void UnlinkPoolFile(StringBuilder path);

        /// <summary>
        /// Returned as a raw pointer, so the marshaller neither converts nor frees it; callers read
        /// the text themselves, for example with Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("Descension.dll")]
        public static extern IntPtr GetGameObjectName(IntPtr gameObject);

        [DllImport("Descension.dll")]
        public static extern UInt32 GetComponentCount();

        [DllImport("Descension.dll")]
        public static extern IntPtr GetComponent(IntPtr gameObject, int id);

        /// <summary>
        /// This also returns a raw pointer rather than a string, so the same reading rules as
        /// GetGameObjectName apply.
        /// </summary>
        [DllImport("Descension.dll")]
        public static extern IntPtr SerializeComponent(IntPtr component, int id);

        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void DeserializeComponent(IntPtr component, StringBuilder data);

        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void SpawnGameObject(StringBuilder id);

        [DllImport("Descension.dll")]
        public static extern void DeleteSelectedGameObjects();

        [DllImport("Descension.dll")]
        public static extern void DeleteGameObject(IntPtr gameObject);

        [DllImport("Descension.dll")]
        public static extern void ReparentGameObject(IntPtr gameObject, IntPtr newParent);

        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void RenameGameObject(IntPtr gameObject, StringBuilder newName);

        /// <summary>
        /// The tiles string is the space-separated name list built by the Terraform Fill panel.
        /// </summary>
        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void TerraformFill(StringBuilder tiles, IntPtr parent);

        /// <summary>
        /// knobOffset is a float, while FringeProfile stores the offset as text, so that text has
        /// to be converted before it reaches this call.
        /// </summary>
        [DllImport("Descension.dll", CharSet = CharSet.Ansi)]
        public static extern void TerraformFringe(StringBuilder sides, StringBuilder corners, StringBuilder fills, StringBuilder knobs, float knobOffset, IntPtr parent);
    }
}
