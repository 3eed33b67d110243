using System;
using System.Collections;

namespace MiriZa.Builder.Utils
{
    /// <summary>
    /// Compares two strings and orders them such that longer
    /// strings come first and empty strings come last. 
    /// 
    /// This is a singleton class where it is instantiated only once.
    /// Then given it's stateless, all calls to this static class will 
    /// use that single instance.
    /// </summary>
    public class ComparerByLength : IComparer
    {
        // the singleton
        private static ComparerByLength singleton;

        // since it's a singleton, make sure no external assemblies
        // try to instantiate it.
        private ComparerByLength()
        {

        }

        /// <summary>
        /// Gets an instance of this class
        /// </summary>
        public static ComparerByLength Default
        {
            // The instance is created lazily on first access; the check is not locked, so two
            // threads racing here may each build their own instance.
            get
            {
                if (singleton == null)
                {
                    singleton = new ComparerByLength();
                }
                return singleton;
            }
        }

        /// <summary>
        /// Compares two objects and determines which is longer.
        /// </summary>
        /// <param name="x">The first object to use in the comparison.</param>
        /// <param name="y">The second object to use in the comparison.</param>
        /// <returns>0 if the two objects are the same length. -1 if the first object
        /// is longer than the second, or 1 if the second object is longer than the first.</returns>
        public int Compare(object x, object y)
        {
            // If the two references point to the same place they are certainly the same address.
            if (x == y)
            {
                // Equal references, including two nulls, count as equal before any type checks
                // run.
                return 0;
            }

            // The only way the following exception will be thrown is if the sort method finds objects of
            // different types.
            if (x.GetType() != y.GetType())
            {
                // Passing a single null with a non-null value throws a NullReferenceException here
                // rather than an ArgumentException.
                throw new ArgumentException();
            }

            // At this point both objects are verified to of the same type. 
            if (!(x is string) || (!(y is string)))
            {
               // Only strings are accepted; any other matching type pair is rejected.
               throw new ArgumentException();
            }

            // Once we verify they're both strings then cast them to strings.
            string first = x.ToString();
            string second = y.ToString();
            
            if (String.IsNullOrEmpty(first) && String.IsNullOrEmpty(second))
            {
                return 0;
            }
            
            // Empty strings sort after non-empty ones: returning 1 places x after y.
            if (String.IsNullOrEmpty(first) && !String.IsNullOrEmpty(second))
            {
                return 1;
            }
            
            if (!String.IsNullOrEmpty(first) && String.IsNullOrEmpty(second))
            {
                return -1;
            }
            
            if (!String.IsNullOrEmpty(first) && !String.IsNullOrEmpty(second))
            {
                // Longer strings sort first, so "abc" against "ab" gives -1; equal lengths give 0
                // regardless of content, so ties keep no defined order.
                return (first.Length == second.Length ? 0 : first.Length > second.Length ? -1 : 1);
            }

            // I don't think we should get here but the compiler thinks we
            // can so we need an ending.
            return 0;
        }
    }
}
