/*
 * Holds the outcome of attaching an underlay through a prompt: a status and the attached object's
 * id, both set at construction and read-only afterwards.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using AcRx = Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Underlay
{
    public class PromptAttachResult
    {
        Autodesk.AutoCAD.EditorInput.PromptStatus m_status;
        Autodesk.AutoCAD.DatabaseServices.ObjectId m_underlayId;
        /// <summary>
        /// Failure result: status is Error and the id keeps its default value.
        /// </summary>
        public PromptAttachResult()
        {
            m_status = Autodesk.AutoCAD.EditorInput.PromptStatus.Error;
        }
        /// <summary>
        /// Success result: status is OK and the given id is kept.
        /// </summary>
        public PromptAttachResult(Autodesk.AutoCAD.DatabaseServices.ObjectId id)
        {
            m_status = Autodesk.AutoCAD.EditorInput.PromptStatus.OK;
            m_underlayId = id;
        }
        public Autodesk.AutoCAD.EditorInput.PromptStatus Status
        {
            get { return m_status; }
        }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId UnderlayId
        {
            get { return m_underlayId; }
        }
    }
}
