/*
 * Event data naming an object by Id, with optional Data. AccessMode starts as Read and Updated as
 * false until something sets them.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller {
  public class PrismObjectEventArgs : EventArgs {
    public object Data { get; set; }
    public string Id { get; set; }
    public Access AccessMode { get; set; }
    public bool Updated { get; set; }

    public enum Access {
      Read = 0,
      Write = 1,
      Delete = 2
    }

    public PrismObjectEventArgs(string id) : this(id, null) {
    }

    public PrismObjectEventArgs(string id, object data) {
      Id = id;
      Data = data;
    }
  }
}
