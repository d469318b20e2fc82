using System;
using System.Collections;
using System.Reflection;

namespace BusinessLogicUnit
{
    public abstract class BaseObject : DataAccessLayer.EntityBase<BaseObject>, ICloneable
    {
        public bool IsHashed { get; set; }

        public object Clone()
        {
            Object targetInstance = Activator.CreateInstance(this.GetType());
            FieldInfo[] targetFields = targetInstance.GetType().GetFields();

            int counter = 0;

            foreach (FieldInfo field in this.GetType().GetFields())
            {
                // Handles Clonable Types
                Type clonableInterface = field.FieldType.GetInterface("ICloneable", true);
                if (clonableInterface != null)
                {
                    ICloneable clonableField = (ICloneable)field.GetValue(this);
                    targetFields[counter].SetValue(targetInstance, clonableField.Clone());
                }
                else targetFields[counter].SetValue(targetInstance, field.GetValue(this));

                Type enumerableInterface = field.FieldType.GetInterface("IEnumerable", true);
                if (enumerableInterface != null)
                {
                    IEnumerable enumerableField = (IEnumerable)field.GetValue(this);

                    Type listInterface = targetFields[counter].FieldType.GetInterface("IList", true);
                    Type dictionaryInterface = targetFields[counter].FieldType.GetInterface("IDictionary", true);

                    int i = 0;

                    // Handle collections
                    if (listInterface != null)
                    {
                        IList targetList = (IList)targetFields[counter].GetValue(targetInstance);

                        foreach (Object item in enumerableField)
                        {
                            clonableInterface = item.GetType().GetInterface("ICloneable", true);
                            if (clonableInterface != null)
                            {
                                ICloneable intItem = (ICloneable)item;
                                targetList[i] = intItem.Clone();
                            }
                            i++;
                        }
                    }

                    // Handle dictionaries
                    else if (dictionaryInterface != null)
                    {
                        IDictionary targetDict = (IDictionary)targetFields[counter].GetValue(targetInstance);

                        i = 0;

                        foreach (DictionaryEntry item in enumerableField)
                        {
                            clonableInterface = item.Value.GetType().GetInterface("ICloneable", true);

                            if (clonableInterface != null)
                            {
                                ICloneable intItem = (ICloneable)item.Value;
                                targetDict[item.Key] = intItem.Clone();
                            }

                            i++;
                        }
                    }
                }
                counter++;
            }

            return targetInstance;
        }
    }
}
