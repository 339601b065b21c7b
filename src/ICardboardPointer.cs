using UnityEngine;

    public interface ICardboardPointer
    {
        // Called when the pointer is facing the object in question.
        void OnGazeStart(Camera camera, GameObject targetObject, Vector3 intersectionPosition);
        /// <summary>
        /// Called repeatedly while the same target stays under the gaze, after OnGazeStart.
        /// </summary>
        void OnGazeStay(Camera camera, GameObject targetObject, Vector3 intersectionPosition);
        /// <summary>
        /// No intersection point is passed, since the pointer has already left the target.
        /// </summary>
        void OnGazeExit(Camera camera, GameObject targetObject);

        // Called when we are now looking at an object (targetObject may be null), and a trigger event has
        // just been initiated.
        void OnGazeTriggerStart(Camera camera);
        /// <summary>
        /// Pairs with OnGazeTriggerStart and likewise passes no target.
        /// </summary>
        void OnGazeTriggerEnd(Camera camera);

        /// <summary>
        /// Enable and disable notifications carry no arguments.
        /// </summary>
        void OnGazeEnabled();
        void OnGazeDisabled();
    }
