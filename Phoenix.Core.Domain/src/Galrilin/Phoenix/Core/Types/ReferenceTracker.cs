using System;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Types
{
    /// <summary>
    /// Tracks objects by reference identity, grouped by their exact runtime type. Null arguments
    /// throw.
    /// </summary>
    public class ReferenceTracker
    {
        private Dictionary<Type, List<object>> references;

        /// <summary>
        /// Constructs a <see cref="ReferenceTracker"/> object.
        /// </summary>
        public ReferenceTracker()
        {
            references = new Dictionary<Type, List<object>>();
        }

        /// <summary>
        /// Adds a reference for an object to the <see cref="ReferenceTracker"/> if the 
        /// object does not already have a reference.
        /// 
        /// Objects are tracked by the reference and not the content of the object. 
        /// The <anref>Object.Equals</anref> method is not used to compare objects.
        /// </summary>
        /// <param name="obj">The object to add a reference for</param>
        public void AddReference(object obj)
        {
            // True when the type's list already existed and so may already hold obj.
            bool listAlreadyExisted = true;

            if (!references.ContainsKey(obj.GetType()))
            {
                references.Add(obj.GetType(), new List<object>());
                listAlreadyExisted = false;
            }

            List<object> objectList = references[obj.GetType()];

            // Verify that the object isnt already in the list
            bool objectIsntInList = true;
            // A list created just now is empty, so the search is skipped.
            if (listAlreadyExisted)
            {
                objectIsntInList = !isObjectInList(obj, objectList);
            }

            if (objectIsntInList)
            {
                objectList.Add(obj);
            }
        }

        /// <summary>
        /// Removes a reference to the object from the <see cref="ReferenceTracker"/> 
        /// if one exists.
        /// 
        /// Objects are tracked by the reference and not the content of the object. 
        /// The <anref>Object.Equals</anref> method is not used when searching for 
        /// the object.
        /// </summary>
        /// <param name="obj">The object to remove a reference for</param>
        public void RemoveReference(object obj)
        {
            if (references.ContainsKey(obj.GetType()))
            {
                List<object> objectList = references[obj.GetType()];

                // Find the index of the object to remove
                int index = -1;
                // Searched with reference equality, so an equal but distinct object is not
                // removed.
                if (isObjectInList(obj, objectList, ref index))
                {
                    // Remove the reference
                    objectList.RemoveAt(index);

                    // Remove the type entry if no items are left
                    if (objectList.Count == 0)
                    {
                        // Removes the empty list so the dictionary holds only types that have
                        // references.
                        references.Remove(obj.GetType());
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the given object has a reference in the <see cref="ReferenceTracker"/>
        /// 
        /// Objects are tracked by the reference and not the content of the object. The 
        /// <anref>Object.Equals</anref> method is not used when determining if a reference 
        /// exists for the given object.
        /// </summary>
        /// <param name="obj">The object to check for a reference for</param>
        /// <returns>True if a reference exists, otherwise false</returns>
        public bool Contains(object obj)
        {
            bool hasReference = false;

            if (references.ContainsKey(obj.GetType()))
            {
                List<object> objectList = references[obj.GetType()];
                hasReference = isObjectInList(obj, objectList);
            }

            return hasReference;
        }

        /// <summary>
        /// Removes all references 
        /// </summary>
        public void Clear()
        {
            references.Clear();
        }        
        
        private bool isObjectInList(object obj, List<object> objectList)
        {
            int index = -1;
            return isObjectInList(obj, objectList, ref index);
        }

        private bool isObjectInList(object obj, List<object> objectList, ref int objectIndex)
        {
            bool objectFound = false;
            for (int i = 0; i < objectList.Count; i++)
            {
                // Both operands are object, so == compares references and overridden Equals is
                // ignored.
                if (obj == objectList[i])
                {
                    objectFound = true;
                    objectIndex = i;
                    break;
                }
            }
            return objectFound;            
        }
    }
}
