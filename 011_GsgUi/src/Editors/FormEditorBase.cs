/*
 * Base form for document editors: it keeps the file path, a generated default name and a modified
 * flag, and shows all three in the window title. Open, Save and SaveAs share one flow: guard
 * checks, then the derived DoOpen or DoSave, then the path is recorded, the modified flag is
 * cleared and the file is added to the main form's recent list. A static per-kind counter numbers
 * untitled editors, such as Route1 and Route2. OnFormClosing asks about unsaved changes and
 * releases the number once closing is not cancelled.
 */
using TalriTiaAppControls.General;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using GsgUi.Common;
using GsgUi.Translation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GsgUi.Editors
{
    public class FormEditorBase : FormBase
    {
        /// <summary>
        /// Raised after every SetModified call, even when the flag value does not change.
        /// </summary>
        public event EventHandler ModifiedChanged;

        private string _path;
        private string _name;
        private string _editorName = string.Empty;
        private bool _modified;

        /// <summary>
        /// Tracks numbering for one kind of edited object; freeId is the number the next editor
        /// takes and objectsCount is how many are open.
        /// </summary>
        private class NamerState
        {
            public int freeId;
            public int objectsCount;
            public NamerState()
            {
                freeId = 1;
                objectsCount = 1;
            }

            public void Inc()
            {
                freeId++;
                objectsCount++;
            }

            /// <summary>
            /// freeId only goes back when the highest number closes. Route1 and Route2 open:
            /// closing Route2 gives freeId 1, so the next one is Route2 again; closing Route1 first
            /// leaves freeId at 2, so the next one is Route3.
            /// </summary>
            public void Dec(int id)
            {
                objectsCount--;
                if (id == freeId)
                {
                    freeId--;
                }
            }

            /// <summary>
            /// Once true, the entry is removed, so numbering for that kind restarts at 1.
            /// </summary>
            public bool NeedReset()
            {
                return (objectsCount <= 0) || (freeId <= 0);
            }
        }

        /// <summary>
        /// Static, so it is shared by every editor in the process and keyed by editObjectName.
        /// </summary>
        private static Dictionary<string, NamerState> namers = new Dictionary<string, NamerState>();
        private readonly string editObjectName;
        private int id;

        /// <summary>
        /// Uses the fixed key "Base" and passes the design-mode check result to the base
        /// constructor, unlike the public constructor.
        /// </summary>
        private FormEditorBase() : base(IdeParams.IsDesignMode() == false)
        {
            editObjectName = "Base";
            Init();
        }

        /// <summary>
        /// НЕ используйте в классе потомке дизайнер, в противном случае в нем код не
        /// будет обнаруживать как дизайн-тайм
        /// http://stackoverflow.com/questions/5561360/determine-in-design-mode-in-base-class-constructor
        /// http://stackoverflow.com/questions/5561360/determine-in-design-mode-in-base-class-constructor#comment6784344_5561360
        /// </summary>
        public FormEditorBase(string editObjectName) : base(true)
        {
            this.editObjectName = editObjectName;
            Init();
        }

        /// <summary>
        /// The first editor of a kind creates its state with freeId 1; later ones increment it
        /// before reading it, so the first is named Name1 and the second Name2.
        /// </summary>
        private void Init()
        {
            if (namers.ContainsKey(editObjectName))
            {
                namers[editObjectName].Inc();
            }
            else
            {
                namers.Add(editObjectName, new NamerState());
            }
            id = namers[editObjectName].freeId;
            _name = editObjectName + id;
            UpdateTitle();
        }

        #region Instrument
        /// <summary>
        /// Returns text description of specific editor (Track state editor, route editor, etc...)
        /// </summary>
        public string GetEditorName()
        {
            return _editorName;
        }

        public void SetEditorName(string name)
        {
            _editorName = name;
            UpdateTitle();
        }
        #endregion

        /// <summary>
        /// Derived editors must override this to load the file; the base version throws. Returning
        /// false leaves the path and modified flag unchanged.
        /// </summary>
        protected virtual bool DoOpen(string path)
        {
            throw new NotImplementedException();
        }

        protected virtual bool DoSave(string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Checked by both Save and SaveAs before any dialog or write; returning false aborts
        /// quietly.
        /// </summary>
        protected virtual bool CheckSavePossible()
        {
            return true;
        }

        public virtual ToolStrip GetToolStrip()
        {
            throw new NotImplementedException();
        }

        #region IFileDialogFilterProvider
        public virtual string GetFileDialogFilter()
        {
            throw new NotImplementedException();
        }

        protected virtual string GetExportFileDialogFilter()
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Returns false without prompting when no recent file is recorded or the file no longer
        /// exists.
        /// </summary>
        public bool OpenLastUsedFile()
        {
            var path = GsgUiServices.GetMainForm().RecentFiles.GetLastUsedFile();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            return Open(path);
        }

        public virtual bool Open(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            // Yes saves first and aborts the open if that save fails, Cancel aborts, and No goes
            // on and discards the changes.
            if (_modified)
            {
                var res = PromptToSaveChanges();
                if (res == DialogResult.Cancel)
                {
                    return false;
                }
                if (res == DialogResult.Yes)
                {
                    if (!Save())
                    {
                        return false;
                    }
                }
            }
            // The path is only taken over after a successful load, so a failed open keeps the
            // previous document's path.
            if (!DoOpen(path))
            {
                return false;
            }
            _path = path;
            SetModified(false);
            GsgUiServices.GetMainForm().RecentFiles.AddRecent(_path);
            return true;
        }

        /// <summary>
        /// An editor with no path yet falls through to SaveAs, which asks for a file name.
        /// </summary>
        public virtual bool Save()
        {
            if (string.IsNullOrEmpty(_path))
            {
                return SaveAs();
            }

            if (!CheckSavePossible())
            {
                return false;
            }

            if (!DoSave(_path))
            {
                return false;
            }

            SetModified(false);
            GsgUiServices.GetMainForm().RecentFiles.AddRecent(_path);
            return true;
        }

        public virtual bool SaveAs()
        {
            if (!CheckSavePossible())
            {
                return false;
            }

            // A null or empty result means the dialog was cancelled; _path is only replaced after
            // DoSave succeeds.
            string path = ShowSaveFileDialog();
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (!DoSave(path))
            {
                return false;
            }

            _path = path;
            SetModified(false);
            GsgUiServices.GetMainForm().RecentFiles.AddRecent(_path);
            return true;
        }

        public virtual string ShowOpenFileDialog()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            return dlg.FileName;
        }

        /// <summary>
        /// The suggested file name is the current file name without its extension, or the generated
        /// name such as Route1 when the document was never saved.
        /// </summary>
        private string DoShowSaveOfExportFileDialog(string dialogName, string filter)
        {
            SaveFileDialog dlg = new SaveFileDialog()
            {
                Filter = filter,
                FileName = string.IsNullOrEmpty(_path) ? _name : Path.GetFileNameWithoutExtension(_path),
                Title = dialogName
            };
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            return dlg.FileName;
        }

        protected virtual string ShowSaveFileDialog()
        {
            return DoShowSaveOfExportFileDialog(CommonTranslation.MenuItemSaveAs(), GetFileDialogFilter());
        }

        protected virtual string ShowExportFileDialog()
        {
            return DoShowSaveOfExportFileDialog(CommonTranslation.Export(), GetExportFileDialogFilter());
        }

        /// <summary>
        /// With editor name "Route editor", no path and name Route1, a modified document gets the
        /// title "Route editor - Route1 * "; a set path takes the place of the generated name.
        /// </summary>
        protected virtual void UpdateTitle()
        {
            string title = GetEditorName();
            if (!string.IsNullOrEmpty(_path))
            {
                title += " - " + _path;
            }
            else if (!string.IsNullOrEmpty(_name))
            {
                title += " - " + _name;
            }
            if (_modified)
            {
                title += " * ";
            }
            Text = title;
        }

        /// <summary>
        /// The message starts with the file name, or with the editor name when nothing is saved
        /// yet.
        /// </summary>
        public virtual DialogResult PromptToSaveChanges()
        {
            string text = GetShortPath() + " " + GsgUiTranslation.MsgTextConfirmSave();
            return MsgBox.AskYesNoCancel(this, GetEditorName(), text);
        }

        protected virtual void SettingsSave()
        {
        }

        public bool IsModified()
        {
            return _modified;
        }

        protected virtual void SetModified()
        {
            SetModified(true);
        }

        /// <summary>
        /// Keeps the title and ModifiedChanged listeners in step with the flag.
        /// </summary>
        protected void SetModified(bool modified)
        {
            _modified = modified;
            UpdateTitle();
            ModifiedChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Instrument
        public string GetPath()
        {
            return _path;
        }

        /// <summary>
        /// Gives just the file name with extension, not the full path.
        /// </summary>
        public string GetShortPath()
        {
            if (!string.IsNullOrEmpty(_path))
            {
                return Path.GetFileName(_path);
            }
            return _editorName;
        }
        #endregion

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Mono's Application.Exit asks every form it listed, also an editor that closed with
            // its main frame just before: asked again, its prompt failed on the disposed editor
            // and the exit stopped (View > Language left no window).
            if (IsDisposed)
                return;

            // Settings are saved before the unsaved-changes prompt, so they are saved even if the
            // close is then cancelled.
            SettingsSave();

            // Choosing Yes keeps the form open when saving fails or the Save As dialog is
            // cancelled; No closes without saving.
            if (IsModified())
            {
                var decision = PromptToSaveChanges();
                if (decision == DialogResult.Yes)
                {
                    e.Cancel = !Save();
                }
                else
                {
                    e.Cancel = decision == DialogResult.Cancel;
                }
            }

            base.OnFormClosing(e);

            // Checked after the base handler, which may also cancel, so the number is released
            // only for a close that goes ahead.
            if (!e.Cancel && namers.ContainsKey(editObjectName))
            {
                namers[editObjectName].Dec(id);
                if (namers[editObjectName].NeedReset())
                {
                    namers.Remove(editObjectName);
                }
            }
        }

        /// <summary>
        /// Does nothing here; derived editors may override it.
        /// </summary>
        public virtual void ShowJammersPanel()
        { }
    }
}
