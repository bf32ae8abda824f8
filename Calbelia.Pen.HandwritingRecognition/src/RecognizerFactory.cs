/*
 * Creates recognizer adapters by engine id, defaulting to VisionObjects, and forwards Close to
 * VisionObjectsAdapter.Close.
 */
using Calbelia.Pen.HandwritingRecognition.RecognizerInterfacers;

namespace Calbelia.Pen.HandwritingRecognition
{
    public sealed class RecognizerFactory
    {
        public static void Close()
        {
            VisionObjectsAdapter.Close();
        }

        public static RecognizerAdapter Create()
        {
            return Create(Controller.EngineIdType.VisionObjects);
        }

        /// <summary>
        /// Any engine id other than VisionObjects returns null, so callers must check.
        /// </summary>
        public static RecognizerAdapter Create(Controller.EngineIdType engineId)
        {
            RecognizerAdapter res = null;
            switch (engineId)
            {
                case Controller.EngineIdType.VisionObjects:
                    res = new VisionObjectsAdapter();
                    break;
            }
            return res;
        }
    }
}
