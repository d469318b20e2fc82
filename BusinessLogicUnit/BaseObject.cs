/*
 * Gives every entity a reflective Clone that copies more deeply than MemberwiseClone alone. It
 * starts from a member-wise copy and then walks the public fields of the runtime type. Each
 * non-null field whose type is ICloneable gets its own clone. Each list or dictionary field is
 * replaced by a fresh collection whose ICloneable items are cloned one by one. Properties,
 * auto-properties included, are only copied member-wise, because their backing fields are not
 * public and GetFields lists only public instance fields.
 */
using System;
using System.Collections;
using System.Reflection;

namespace BusinessLogicUnit
{
    /// <summary>
    /// Base for the entity types; it passes itself as the type argument of
    /// DataAccessLayer.EntityBase and adds cloning on top.
    /// </summary>
    public abstract class BaseObject : DataAccessLayer.EntityBase<BaseObject>, ICloneable
    {
        public bool IsHashed { get; set; }

        /// <summary>
        /// Returns an object of the same runtime type as this one, typed as object, so callers cast
        /// it back.
        /// </summary>
        public object Clone()
        {
            // A member-wise copy keeps every value, those held in properties too; the public fields
            // are then cloned below.
            Object targetInstance = this.MemberwiseClone();
            // Source and target have the same runtime type, so both GetFields calls list the same
            // fields and counter pairs each source field with its target by position.
            FieldInfo[] targetFields = targetInstance.GetType().GetFields();

            int counter = 0;

            // Only public instance fields are visited; a type with none gets back just the
            // member-wise copy.
            foreach (FieldInfo field in this.GetType().GetFields())
            {
                // Handles Clonable Types
                Type clonableInterface = field.FieldType.GetInterface("ICloneable", true);
                if (clonableInterface != null && field.GetValue(this) != null)
                {
                    ICloneable clonableField = (ICloneable)field.GetValue(this);
                    // A null field skips this branch and is copied as null by the else.
                    targetFields[counter].SetValue(targetInstance, clonableField.Clone());
                }
                else targetFields[counter].SetValue(targetInstance, field.GetValue(this));

                // A field can pass both tests: an array is ICloneable and an IList, so it is
                // cloned above and then its items are cloned again below.
                Type enumerableInterface = field.FieldType.GetInterface("IEnumerable", true);
                if (enumerableInterface != null && field.GetValue(this) != null)
                {
                    IEnumerable enumerableField = (IEnumerable)field.GetValue(this);

                    // Both checks look at the field's declared type, not the runtime type of the
                    // value it holds.
                    Type listInterface = targetFields[counter].FieldType.GetInterface("IList", true);
                    Type dictionaryInterface = targetFields[counter].FieldType.GetInterface("IDictionary", true);

                    int i = 0;

                    // Handle collections
                    if (listInterface != null)
                    {
                        IList targetList = (IList)targetFields[counter].GetValue(targetInstance);

                        // A list that was not cloned above is the original's: the copy gets a list
                        // of its own with the same items.
                        if (Object.ReferenceEquals(targetList, enumerableField))
                        {
                            // Activator needs a public parameterless constructor on the declared
                            // field type; an interface or abstract declared type makes
                            // CreateInstance throw.
                            targetList = (IList)Activator.CreateInstance(field.FieldType);
                            foreach (Object item in enumerableField)
                            {
                                targetList.Add(item);
                            }
                            targetFields[counter].SetValue(targetInstance, targetList);
                        }

                        // Items are matched by position: for a List<Phone> holding [p1, null, p2],
                        // slot 0 gets p1's clone, slot 1 keeps null, and slot 2 gets p2's clone,
                        // because i advances on every item.
                        foreach (Object item in enumerableField)
                        {
                            clonableInterface = item == null ? null : item.GetType().GetInterface("ICloneable", true);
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

                        // As with lists, the copy gets a dictionary of its own.
                        if (Object.ReferenceEquals(targetDict, enumerableField))
                        {
                            targetDict = (IDictionary)Activator.CreateInstance(field.FieldType);
                            foreach (DictionaryEntry item in (IDictionary)enumerableField)
                            {
                                targetDict.Add(item.Key, item.Value);
                            }
                            targetFields[counter].SetValue(targetInstance, targetDict);
                        }

                        // Keys are reused as they are; only values that implement ICloneable are
                        // replaced with clones.
                        foreach (DictionaryEntry item in (IDictionary)enumerableField)
                        {
                            clonableInterface = item.Value == null ? null : item.Value.GetType().GetInterface("ICloneable", true);

                            if (clonableInterface != null)
                            {
                                ICloneable intItem = (ICloneable)item.Value;
                                targetDict[item.Key] = intItem.Clone();
                            }
                        }
                    }
                }
                counter++;
            }

            return targetInstance;
        }
    }
}
