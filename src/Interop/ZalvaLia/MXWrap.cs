using System;

namespace Interop.ZalvaLia
{
    /// <summary>
    /// Base of the late-bound wrappers. It holds the server object and the type the calls go
    /// through. The object that m_progid names is created on first use, unless an object was
    /// handed in with SetObject before; a failed creation is traced and leaves the wrapper invalid.
    /// </summary>
    public class MXWrap
    {
        protected string m_progid = "";
        protected Type m_type = null;
        protected object m_object = null;
        private bool m_attached = false;

        public bool IsValid()
        {
            if (!m_attached)
            {
                m_attached = true;
                try
                {
                    m_type = Type.GetTypeFromProgID(m_progid);
                    if (m_type != null)
                        m_object = Activator.CreateInstance(m_type);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                }
            }
            return m_type != null && m_object != null;
        }

        /// <summary>
        /// Attaches an object handed in, a COM object or a managed one; its type is taken from the
        /// object, so null leaves the wrapper invalid.
        /// </summary>
        public void SetObject(object obj)
        {
            m_attached = true;
            m_object = obj;
            m_type = obj == null ? null : obj.GetType();
        }
    }
}
