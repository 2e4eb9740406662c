using System;
using System.Collections.Concurrent;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        private static readonly ConcurrentDictionary<string, Type> editionTypes = new ConcurrentDictionary<string, Type>();

        /// <summary>
        /// Database helper of the account set this instance was made for (PhoneInterfaceManger sets it).
        /// </summary>
        public DbHelperSQL PhoneDbHelper;

        /// <summary>
        /// The edition factory: creates the edition class named by the account set's EditionName.
        /// Each call gets its own instance, since callers set per-request options on it.
        /// </summary>
        public static BasePhoneInterface GetPhoneInterface(string EditionName)
        {
            Type type = editionTypes.GetOrAdd(EditionName ?? string.Empty, name => typeof(BasePhoneInterface).Assembly.GetType(typeof(BasePhoneInterface).Namespace + "." + name));
            if (type == null || type.IsAbstract || !typeof(BasePhoneInterface).IsAssignableFrom(type))
            {
                throw new ArgumentException("No phone interface edition is named '" + EditionName + "'", "EditionName");
            }
            BasePhoneInterface phoneInterface = (BasePhoneInterface)Activator.CreateInstance(type, true);
            phoneInterface.EditionName = EditionName;
            return phoneInterface;
        }
    }

    /// <summary>
    /// Picks the edition for a request; it goes through BasePhoneInterface.GetPhoneInterface.
    /// </summary>
    public static class InterfaceFactory
    {
        public static BasePhoneInterface GetInterface(string EditionName)
        {
            return BasePhoneInterface.GetPhoneInterface(EditionName);
        }
    }
}
