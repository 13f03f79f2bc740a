/*
 * Collects the outcome of an operation as a list of typed messages. A response starts successful,
 * and any call to AddError or AddErrors marks it failed for good. AddErrors does this even when
 * the given list is empty, and it keeps each message's own response type.
 */
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Common
{
    public class OperationMessage
    {
        public OperationResponseType OperationResponseType { get; set; }

        public string Message { get; set; }

        public OperationMessage()
        {
            
        }
    }

    public class OperationResponse
    {
        public OperationResponse()
        {
            IsSuccess = true;
            Messages = new List<OperationMessage>();
        }

        public bool IsSuccess { get; private set; }

        public List<OperationMessage> Messages { get; set; }

        public void AddError(string message)
        {
            IsSuccess = false;
            Messages.Add(new OperationMessage()
            {
                Message = message,
                OperationResponseType = OperationResponseType.Error
            });
        }

        public void AddErrors(List<OperationMessage> messages)
        {
            IsSuccess = false;
            Messages.AddRange(messages);
        }
    }
}
