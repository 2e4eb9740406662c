using System;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Creates the web edition class named by the account set's EditionName (a class of this
    /// namespace deriving from BaseWEBEditionName). Each call makes a new instance.
    /// </summary>
    public static class WEBEditionNameFactory
    {
        public static BaseWEBEditionName Create(string editionName)
        {
            Type type = string.IsNullOrEmpty(editionName) ? null
                : typeof(BaseWEBEditionName).Assembly.GetType(typeof(BaseWEBEditionName).Namespace + "." + editionName.Trim());
            if (type == null || type.IsAbstract || !typeof(BaseWEBEditionName).IsAssignableFrom(type))
            {
                throw new ArgumentException("No web edition named " + editionName, "editionName");
            }
            return (BaseWEBEditionName)Activator.CreateInstance(type, true);
        }
    }

    public abstract partial class BaseWEBEditionName
    {
        public static BaseWEBEditionName GetModel(string editionName)
        {
            return WEBEditionNameFactory.Create(editionName);
        }

        public static BaseWEBEditionName CreateEdition(string editionName)
        {
            return WEBEditionNameFactory.Create(editionName);
        }

        public static BaseWEBEditionName Create(string editionName)
        {
            return WEBEditionNameFactory.Create(editionName);
        }
    }
}
