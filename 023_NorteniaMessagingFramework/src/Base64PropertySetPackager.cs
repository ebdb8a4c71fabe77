/*
 * Turns a Message with a string payload into Base64-encoded property-set text and back again.
 * Package writes each header field and the payload under the keys in Key, then Base64-encodes the
 * whole text. Unpackage reverses both steps and rebuilds the Message, so the two methods must keep
 * using the same keys for a round trip to work.
 */
using System.Collections.Generic;
using System.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// Encodes a Message to a property file before converting it to a Base64 String to make it safe
    /// to be transmitted over comm links.
    /// </summary>
    public class Base64PropertySetPackager : IMessagePackager<string>
    {
        /// <summary>
        /// Property names shared by Package and Unpackage; renaming one means Unpackage can no
        /// longer read text packaged under the old name.
        /// </summary>
        private static class Key
        {
            public const string Category = "Message.Category";
            public const string Id = "Message.Id";
            public const string Name = "Message.MessageName";
            public const string Payload = "Message.Payload";
            public const string RecipientList = "Message.RecipientList";
            public const string Sender = "Message.Sender";
            public const string SequenceNumber = "Message.SequenceNumber";
        }

        public string Package(Message<string> message)
        {
            using (var output = new StringWriter())
            {
                var props = new PropertyWriter(output);
                props.Write(Key.Category, message.Category);
                props.Write(Key.Id, message.Id);
                props.Write(Key.Name, message.MessageName);
                // The recipient array is stored as a single comma-separated value.
                props.Write(Key.RecipientList, ArrayUtility.ToStringList(message.RecipientList, ','));
                props.Write(Key.Sender, message.Sender);
                props.Write(Key.SequenceNumber, message.SequenceNumber);
                props.Write(Key.Payload, message.Payload);
                return StringUtility.ToBase64(output.ToString());
            }
        }

        private static void AddIfExists<T>(List<KeyValuePair<string, string>> props, string key, T value)
        {
            if (!object.Equals(value, default(T)))
            {
                props.Add(new KeyValuePair<string, string>(key, value.ToString()));
            }
        }

        public Message<string> Unpackage(string messageAsString)
        {
            messageAsString = StringUtility.FromBase64(messageAsString);
            //The string sent to the server is packaged as a property set.
            var props = PropertyReader.FromString(messageAsString);
            string categoryString = props.GetStringValue(Key.Category);
            // MessageCategoryEnum.Unknown is passed as the fallback for category text that doesn't
            // parse; the raw text is kept as well and handed to the Message constructor below.
            var category = EnumUtility.Parse(categoryString, MessageCategoryEnum.Unknown);
            // Id, name and sender are read with RequireStringValue, while payload and sequence
            // number are optional and fall back to an empty string and 0.
            string id = props.RequireStringValue(Key.Id);
            string name = props.RequireStringValue(Key.Name);
            string payload = props.GetStringValue(Key.Payload, string.Empty);
            string[] recipientList = props.GetStringArray(Key.RecipientList);
            string sender = props.RequireStringValue(Key.Sender);
            int sequenceNumber = props.GetIntValue(Key.SequenceNumber, 0);

            var message = new Message<string>(sender, category, categoryString, name, payload, sequenceNumber, id);
            message.RecipientList = recipientList;
            return message;
        }
    }
}
