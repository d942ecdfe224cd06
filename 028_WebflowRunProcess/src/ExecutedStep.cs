using System;
using System.Collections.Generic;

namespace WebflowRunProcess
{
    /// <summary>
    /// Course of the executed step
    /// </summary>
	class ExecutedStep : IEquatable<ExecutedStep>
	{
        private string name; //Name of step
        /// <summary>
        /// Order of results does not matter; equality compares them as sets.
        /// </summary>
        private HashSet<Guid> results; //Set of results of step

        /// <summary>
        /// Create object of ExecutedStep
        /// </summary>
        /// <param name="name">Name of step</param>
        /// <param name="results">Set of results of step</param>
		public ExecutedStep(string name, HashSet<Guid> results)
		{
            this.name = name;
            // The set is stored by reference, so later changes to the caller's set change equality
            // for this step.
            this.results = results;
		}

        /// <summary>
        /// Overrides the equals method
        /// </summary>
        /// <param name="obj">Object that we compare to</param>
        /// <returns>True if it is equal and false if not</returns>
        public override bool Equals(object obj)
        {
            // A non-ExecutedStep argument becomes null here and so compares as not equal.
            return Equals(obj as ExecutedStep);
        }

        /// <summary>
        /// Returns hash code of name of the step
        /// </summary>
        /// <returns>Name hashcode</returns>
        public override int GetHashCode()
        {
            // Hash uses only the name, so steps with equal names and different results share a
            // bucket; this stays consistent with Equals, which also requires equal names.
            return name.GetHashCode();
        }

        /// <summary>
        /// Check if object is equals to other ExecutedStep
        /// </summary>
        /// <param name="obj">Second compared object</param>
        /// <returns>True if they are equal and false otherwise</returns>
        public bool Equals(ExecutedStep obj)
        {
            //If object equals to null return false
            if (obj == null)
                return false;

            //If name of the step is different returns false
            if (this.name != obj.name)
                return false;

            //If number of results is different returns false
            if (this.results.Count != obj.results.Count)
                return false;


            //Objects are equals only if all results are same
            return this.results.SetEquals(obj.results); 
        }
	}
}
