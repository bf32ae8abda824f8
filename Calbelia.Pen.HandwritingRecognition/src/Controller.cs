/*
 * Holds the single static recognizer adapter for the process and routes pages to it. The
 * StartEngine overloads create or accept an adapter and store it before starting it. They then
 * apply pending training-disable commands, and clear the field if the start fails, so IsRunning
 * stays false. Process sends a page either to training or to recognition, depending on its
 * activity and the requested mask, and requires a running engine. The query members use the held
 * adapter when there is one, and otherwise a fresh adapter from RecognizerFactory.Create() that is
 * never started. StopEngine releases the adapter so StartEngine can be called again.
 */
namespace Calbelia.Pen.HandwritingRecognition
{
    using System;
    using System.Collections.Generic;

    using Calbelia.Pen.HandwrittenData;
    using Calbelia.Pen.HandwrittenData.Business;
    using Calbelia.Diagnostics.DesignByContract;

    public sealed class Controller
    {
        /// <summary>
        /// List of engine IDs
        /// </summary>
        public enum EngineIdType
        {
            /// <summary>
            /// smARTwriter
            /// </summary>
            smARTwriter,

            /// <summary>
            /// Vision Object
            /// </summary>
            VisionObjects,

            /// <summary>
            /// Tablet PC
            /// </summary>
            TabletPc,

            /// <summary>
            /// Default is an alias with the same value as VisionObjects.
            /// </summary>
            Default = VisionObjects
        }

        /// <summary>
        /// Used as a bit mask: bit 1 asks for field character recognition, bit 2 for cursive, and 3
        /// for both.
        /// </summary>
        public enum RecognitionType
        {
            None = 0,
            IsolatedCharacters = 1,
            CursiveHandwriting = 2,
            IsolatedCharactersAndCursiveHandwriting = IsolatedCharacters | CursiveHandwriting
        }

        static public void Close()
        {
            RecognizerFactory.Close();
        }

        static public bool StartEngine()
        {
            return StartEngine(EngineIdType.VisionObjects);
        }

        /// <summary>
        /// Requires that no adapter is held, so a second start without StopEngine fails the
        /// precondition.
        /// </summary>
        static public bool StartEngine(EngineIdType engineId)
        {
            Check.Require.IsTrue(m_recognizer == null);
            // Stored before the pending commands run, so DisableTraining uses this adapter rather
            // than creating another.
            m_recognizer = RecognizerFactory.Create(engineId);
            // Process the training files that disables the training. This is a different process
            // than the training program. This prepares the new task.
            ProcessPendingTrainingDisablingCommands();
            bool started = m_recognizer.StartEngine();
            // A failed start drops the adapter, leaving IsRunning false and allowing another
            // StartEngine.
            if (!started)
                m_recognizer = null;
            return started;
        }
       
        /// <summary>
        /// Same sequence as the factory overload, but with an adapter supplied by the caller.
        /// </summary>
        static public bool StartEngine(RecognizerAdapter recognizer)
        {
            Check.Require.IsTrue(m_recognizer == null);
            m_recognizer = recognizer;
            // Process the training files that disables the training. This is a different process
            // than the training program. This prepares the new task.
            ProcessPendingTrainingDisablingCommands();
            bool started = m_recognizer.StartEngine();
            if (!started)
                m_recognizer = null;
            return started;
        }
        
        /// <summary>
        /// Requires a running engine; afterwards the held adapter is null.
        /// </summary>
        static public void StopEngine()
        {
            Check.Require.IsTrue(IsRunning);
            m_recognizer.StopEngine();
            m_recognizer = null;
        }

        static public bool IsRunning
        {
            get
            {
                // False both when no adapter is held and when the held adapter reports it is not
                // running.
                return m_recognizer != null && m_recognizer.IsRunning;
            }
        }

        /// <summary>
        /// Without a running engine this reads the Id of a new, unstarted adapter from the factory;
        /// EngineVersion and the other query members below follow the same pattern.
        /// </summary>
        static public string EngineId
        {
            get
            {
                RecognizerAdapter recognizerAdapter =
                    m_recognizer != null ? m_recognizer : RecognizerFactory.Create();
                return recognizerAdapter.Id;
            }
        }

        static public string EngineVersion
        {
            get
            {
                RecognizerAdapter recognizerAdapter =
                    m_recognizer != null ? m_recognizer : RecognizerFactory.Create();
                return recognizerAdapter.Version;
            }
        }

        /// <summary>
        /// Process a page and recognize the values.
        /// </summary>
        /// <param name="page"></param>
        static public bool Process(Page page)
        {
            return Process(page, RecognitionType.IsolatedCharactersAndCursiveHandwriting);
        }

        /// <summary>
        /// Training pages ignore the mask and go to Train, only if the adapter is trainable. Other
        /// pages get field recognition when bit 1 is set, and that always counts as a modification.
        /// Cursive recognition runs when bit 2 is set and the adapter supports it, and counts only
        /// if it reports a change. For example, mask 2 on an adapter without cursive support
        /// returns false.
        /// </summary>
        static public bool Process(Page page, RecognitionType recognitionMask)
        {
            bool modified = false;
            Check.Require.IsTrue(IsRunning);

            if (page.EditableDocumentInformation.Activity == ActivityType.Training)
            {
                if (m_recognizer.IsTrainable)
                    modified = m_recognizer.Train(page);
            }
            else
            {
                if ((recognitionMask & RecognitionType.IsolatedCharacters) != 0)
                {
                    m_recognizer.RecognizeIcrFields(page);
                    modified = true;
                }
                if (((recognitionMask & RecognitionType.CursiveHandwriting) != 0) &&
                   m_recognizer.HandlesCursiveHandwriting)
                {
                    if (m_recognizer.RecognizeCursiveHandwriting(page))
                        modified = true;
                }
            }
            return modified;
        }

        static public bool HandlesCursiveHandwriting
        {
            get
            {
                RecognizerAdapter recognizerAdapter =
                    m_recognizer != null ? m_recognizer : RecognizerFactory.Create();
                return recognizerAdapter.HandlesCursiveHandwriting;
            }
        }

        static public bool IsTrainable
        {
            get
            {
                RecognizerAdapter recognizerAdapter =
                    m_recognizer != null ? m_recognizer : RecognizerFactory.Create();

                return recognizerAdapter.IsTrainable;
            }
        }

        static public bool IsTrained(LanguageType language)
        {
            RecognizerAdapter recognizerAdapter =
                m_recognizer != null ? m_recognizer : RecognizerFactory.Create();

            return recognizerAdapter.IsTrained(language);
        }

        /// <summary>
        /// Check if there are some pending commands to disable the trainning, and apply them, and clear them.
        /// </summary>
        static private void ProcessPendingTrainingDisablingCommands()
        {
            // English.
            if ((Configuration.DisableTraining & (int)LanguageType.English) != 0)
            {
                DisableTraining(LanguageType.English);
                // XOR clears just this language's bit, because the condition above proved it was
                // set; the other languages' pending bits are kept.
                Configuration.DisableTraining ^= (int)LanguageType.English;
                // DateTime.MinValue resets the language's last-trained date.
                Configuration.SetLastTrained(LanguageType.English, DateTime.MinValue);
            }
            // French.
            if ((Configuration.DisableTraining & (int)LanguageType.French) != 0)
            {
                DisableTraining(LanguageType.French);
                Configuration.DisableTraining ^= (int)LanguageType.French;
                Configuration.SetLastTrained(LanguageType.French, DateTime.MinValue);
            }
            // German.
            if ((Configuration.DisableTraining & (int)LanguageType.German) != 0)
            {
                DisableTraining(LanguageType.German);
                Configuration.DisableTraining ^= (int)LanguageType.German;
                Configuration.SetLastTrained(LanguageType.German, DateTime.MinValue);
            }
            // Delete the file.
            if (System.IO.File.Exists(TrainingPenFileName))
            {
                // The training file is deleted whenever it exists, even when no disable bit was
                // pending; a failed delete is ignored.
                try
                {
                    System.IO.File.Delete(TrainingPenFileName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Disable the training for the specified language. Call this code if the user has disabled
        /// the training.
        /// </summary>
        static private void DisableTraining(LanguageType language)
        {
            // During StartEngine the adapter is already stored, so the disable goes to the adapter
            // about to start.
            RecognizerAdapter recognizerAdapter =
                m_recognizer != null ? m_recognizer : RecognizerFactory.Create();

            recognizerAdapter.DisableTraining(language);
        }

        /// <summary>
        /// The File that is used by the training.
        /// </summary>
        static private string TrainingPenFileName
        {
            get
            {
                // Builds a path under the local application data folder, ending in the fixed
                // subfolder and then Training.pen.
                string pathname = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                                                            @"\Calbelia\ioSoftware\";
                return String.Format("{0}{1}{2}", pathname, TRAINING_FILE_NAME, ".pen");
            }
        }
        public const string TRAINING_FILE_NAME = "Training";
        /// <summary>
        /// Shared by every static member; null means no engine has been started, or it has been
        /// stopped.
        /// </summary>
        static private RecognizerAdapter m_recognizer = null;
    }
}
