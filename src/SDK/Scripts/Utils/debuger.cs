/*
 * Filters log messages by a global level and forwards those that pass to debugerEvent subscribers,
 * with a tag naming the level. With no subscriber nothing is output.
 */
using UnityEngine;

namespace SDK.Scripts.Utils
{
    public class Debuger
    {
        public delegate void DebugerDelegate(string methonName, object msg);

        public static event DebugerDelegate debugerEvent;
        
        /// <summary>
        /// Order matters: error is lowest and debug highest, and a message passes when mLogType is
        /// at least its level.
        /// </summary>
        public enum LogType : int
        {
            error,
            warning,
            info,
            debug,
        }

        /// <summary>
        /// The default, info, passes Log, LogWarning and LogError but drops LogDebug.
        /// </summary>
        private static LogType mLogType = LogType.info;

        public static void SetLogType(LogType type)
        {
            mLogType = type;
        }

        public static void LogDebug(object msg)
        {
            // SafeCall swallows any exception a subscriber throws, so a logging call does not
            // propagate errors to its caller.
            Common.SafeCall(()=>{
                if(mLogType >= LogType.debug){
                    if(debugerEvent != null){
                        debugerEvent("logDebug",msg);
                    } 
                }
            });
        }

        public static void Log(object msg)
        {
            Common.SafeCall(()=>{
                if(mLogType >= LogType.info){
                    if(debugerEvent != null){
                        debugerEvent("log",msg);
                    }     
                }
            });
        }

        public static void LogWarning(object msg)
        {
            Common.SafeCall(()=>{
                if(mLogType >= LogType.warning){
                    if(debugerEvent != null){
                        debugerEvent("logWarning",msg);
                    }
                }
            });
        }

        public static void LogError(object msg)
        {
            Common.SafeCall(()=>{
                if(mLogType >= LogType.error){
                    if(debugerEvent != null){
                        debugerEvent("logError",msg);
                    }
                }
            });
        }
    }
}
