/*
 * Small working replacement for the FullSerializer library, which no registry serves: only the
 * members that BellariaUtils calls, handing the work to Newtonsoft.Json. Objects become compact
 * JSON of their public fields; a deserialization that fails gives a failed fsResult, and text that
 * is not JSON throws from Parse.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    /// <summary>
    /// A parsed JSON value.
    /// </summary>
    public class fsData
    {
        public JToken Token;

        public fsData(JToken token)
        {
            Token = token;
        }
    }

    public struct fsResult
    {
        //Attributes
        public bool Succeeded;
        public string Message;

        //Methods
        public static fsResult Success()
        {
            fsResult result = new fsResult();
            result.Succeeded = true;

            return result;
        }

        public static fsResult Fail(string message)
        {
            fsResult result = new fsResult();
            result.Message = message;

            return result;
        }

        /// <summary>
        /// Throws when the operation failed.
        /// </summary>
        public void AssertSuccess()
        {
            if (!Succeeded)
            {
                throw new Exception(Message);
            }
        }
    }

    public class fsSerializer
    {
        public fsResult TrySerialize(Type storageType, object instance, out fsData data)
        {
            fsResult result = fsResult.Success();
            data = null;

            try
            {
                data = new fsData(JToken.FromObject(instance));
            }
            catch (Exception e)
            {
                result = fsResult.Fail(e.Message);
            }

            return result;
        }

        public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
        {
            fsResult outcome = fsResult.Success();

            try
            {
                result = data.Token.ToObject(storageType);
            }
            catch (Exception e)
            {
                outcome = fsResult.Fail(e.Message);
            }

            return outcome;
        }
    }

    public static class fsJsonPrinter
    {
        public static string CompressedJson(fsData data)
        {
            return data.Token.ToString(Formatting.None);
        }
    }

    public static class fsJsonParser
    {
        public static fsData Parse(string input)
        {
            return new fsData(JToken.Parse(input));
        }
    }
}
