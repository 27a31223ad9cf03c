using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Text;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// CivilizerException represents errors that occur while dealing with exports.
    /// </summary>
    [Serializable]
    public class CivilizerException : Exception
    {
        #region [ Properties - Public Read-Only]

        /// <summary>
        /// Get the calling assembly name that generated the exception.
        /// </summary>
        public string CallingAssembly { get; private set; }

        #endregion

        #region [ Properties - Public ]

        /// <summary>
        /// Reason for the exception
        /// </summary>
        public CivilizerExceptionReason Reason { get; set; }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of the CivilizerException class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="info"/> parameter is null.</exception>
        protected CivilizerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Set before the null check so it holds a value in every path.
            Reason = CivilizerExceptionReason.Unknown;
            if (info == null)
            {
                // The first argument goes into the parameter name slot of ArgumentNullException,
                // the second into the message.
                throw new ArgumentNullException(Localizer.Get("ExceptionErrorArgumentInfoNull"), 
                                                Localizer.Get("ExceptionErrorSerializationInfoNull"));
            }
            Reason = (CivilizerExceptionReason)info.GetValue("reason", typeof(CivilizerExceptionReason));
            CallingAssembly = info.GetString("callingAssembly");
        }

        /// <summary>
        /// Initializes a new instance of the CivilizerException class with a specified error message and a reference to 
        /// the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, 
        /// the current exception is raised in a catch block that handles the inner exception.</param>
        public CivilizerException(string message, Exception innerException)
            : base(message, innerException)
        {
            Reason = CivilizerExceptionReason.Unknown;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the CivilizerException class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public CivilizerException(string message) : base(message)
        {
            Reason = CivilizerExceptionReason.Unknown;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the CivilizerException class.
        /// </summary>
        public CivilizerException()
        {
            Reason = CivilizerExceptionReason.Unknown;
            Initialize();
        }


        /// <summary>
        /// Initializes a new instance of the CivilizerException class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        /// <param name="errorReason">The error reason.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="info"/> parameter is null.</exception>
        protected CivilizerException(SerializationInfo info, StreamingContext context, CivilizerExceptionReason errorReason)
            : base(info, context)
        {
            // Left as Unknown unless the null check passes; the given reason is then applied.
            Reason = CivilizerExceptionReason.Unknown;
            if (info == null)
            {
                throw new ArgumentNullException(Localizer.Get("ExceptionErrorArgumentInfoNull"), 
                                                Localizer.Get("ExceptionErrorSerializationInfoNull"));
            }
            // Reason is not read back from the serialized info, only taken from the argument.
            Reason = errorReason;
            CallingAssembly = info.GetString("callingAssembly");
        }

        /// <summary>
        /// Initializes a new instance of the CivilizerException class with a specified error message and a reference to 
        /// the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, 
        /// the current exception is raised in a catch block that handles the inner exception.</param>
        /// <param name="errorReason">The error reason.</param>
        public CivilizerException(string message, Exception innerException, CivilizerExceptionReason errorReason)
            : base(message, innerException)
        {
            Reason = errorReason;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the CivilizerException class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="errorReason">The error reason.</param>
        public CivilizerException(string message, CivilizerExceptionReason errorReason)
            : base(message)
        {
            Reason = errorReason;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the CivilizerException class.
        /// </summary>
        /// <param name="errorReason">The error reason.</param>
        public CivilizerException(CivilizerExceptionReason errorReason)
        {
            Reason = errorReason;
            Initialize();
        }

        #endregion

        #region [ Methods - Private ]

        /// <summary>
        /// Perform common initialization tasks.
        /// </summary>
        private void Initialize()
        {
            try
            {
                // The first frame outside this exception's constructors is the code that created it.
                CallingAssembly = new System.Diagnostics.StackTrace().GetFrames().Select(f => f.GetMethod().DeclaringType)
                    .First(t => !typeof(CivilizerException).IsAssignableFrom(t)).Assembly.FullName;
            }
            catch (SecurityException)
            {
                // Reflection denied by policy gets its own localized text; any other failure falls
                // to the general message.
                CallingAssembly = Localizer.Get("ExceptionErrorPermissionDenied");
            }
            catch
            {
                CallingAssembly = Localizer.Get("ExceptionErrorInformationAccess");
            }
        }

        #endregion

        #region [ ToString ]

        /// <summary>
        /// Retrieve a full description of the exception.
        /// </summary>
        /// <returns>
        /// A string containing a full description
        /// (stack trace, and other knowledge) of this <see cref="T:System.Exception"/> instance.
        /// </returns>
        public override string ToString()
        {
            var sb = new StringBuilder(128);
            sb.Append(base.ToString());

            // Base text is never empty in practice, so the reason and assembly lines are always
            // added.
            if (sb.Length > 0)
            {
                sb.Append(Environment.NewLine + Environment.NewLine);
                sb.Append("Exception Reason : " + Reason + Environment.NewLine);
                sb.Append("Assembly Name : " + CallingAssembly + Environment.NewLine);
            }
            return sb.ToString();
        }

        #endregion

        #region [ Serialization Methods]

        /// <summary>
        /// Retrieve the SerializationInfo object for this exception.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context"> The StreamingContext that contains contextual information about the source or destination.</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The three-argument serialization constructor takes Reason from its argument instead.
            info.AddValue("callingAssembly", CallingAssembly);
            info.AddValue("reason", Reason);
            base.GetObjectData(info, context);
        }

        #endregion
    }
}
