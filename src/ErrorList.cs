using System;

namespace ClearTerminal
{
    // Class ErrorList keeps a ring of error messages so they can be
    // displayed and dismissed one at a time.
    internal class ErrorList
        {
            // Members:
            private int  index;
            /// <summary>
            /// Never exceeds maxErrors; once full, each new message overwrites the oldest but the
            /// count stays at the maximum.
            /// </summary>
            private int  numErrors;
            private int  maxErrors;

            private string [] errStringArr;

            // Constructor
            public ErrorList (int maximumErrorCount)
            {
                // The error count needs to be at least 1.
                if (maximumErrorCount < 1)
                    throw new System.ArgumentOutOfRangeException();

                // Create a string array the holds all the error messages.
                // Keep track of how many errors are allowed.
                errStringArr = new string [maximumErrorCount];
                maxErrors = maximumErrorCount;

                // Start in the error-free state.
                numErrors = 0;
            }

            // Public property to get the current error message.
            public string CurrentError
            {
                get
                {
                    // When the count is zero the slot at index may still hold a dismissed message,
                    // so the count is checked rather than the slot.
                    if (numErrors < 1)
                        return "";   // No errors.
                    else
                        return errStringArr [index];
                }
            } // End of public property

            // Public property to get the number of outstanding errors.
            public int NumErrors
            {
                get
                {
                    return numErrors;
                }
            } // End of public property

            // Public method to remove the current error message.
            public void DismissOneError()
            {
                if (numErrors < 1)   // Nothing to dismiss.
                    return;

                numErrors--;
                // The newest message sits at index, so stepping back makes the previous one
                // current; dismissing runs newest-first, not in arrival order.
                index--;
                if (index < 0)
                    index = maxErrors - 1; // Wrap around the buffer.
            } // End of public method DismissOneError

            // Public method to remove all the errors at once.
            public void DismissAllErrors()
            {
                // The slots are left as they are; with a zero count CurrentError returns an empty
                // string and later adds overwrite them.
                numErrors = 0;
            } // End of public method DismissAllErrors

            // Public method to queue-up an error message.
            public void AddError (string errMsg)
            {
                if (errMsg == null)
                    throw new System.ArgumentNullException();

                // Update the number of errors (saturate at max).
                if (numErrors < maxErrors)
                    numErrors++;

                // index starts at 0, so the first message goes into slot 1, not slot 0; with
                // maxErrors 3 the slots fill 1, 2, 0, 1 and so on.
                index++;
                if (index >= maxErrors)
                    index = 0;   // Wrap around the buffer.

                // Save the error message.
                errStringArr [index] = errMsg;
            } // End of public method AddError
    } // End of class ErrorList
} // End of namespace ClearTerminal
