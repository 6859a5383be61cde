using System.Linq;
using UnityEngine;

/// <summary>
 /// Implemented by classes that can wire themselves into the dfDataBindingHub component
 /// </summary>
 public interface IDataBindingComponent
 {
     /// <summary>
     /// This is invoked when the component is expected to bind to events or other realted
     /// data sources in order to receive notifications about data changes
     /// </summary>
     void Bind();

     /// <summary>
     /// This is invoked when the component is expected to unbind from any events or 
     /// data sources to which it is bound
     /// </summary>
     void Unbind();
 }
