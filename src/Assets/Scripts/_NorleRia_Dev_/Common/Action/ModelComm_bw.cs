using System.Collections.Generic;
public class ModelComm_bw : Dictionary<string, object>
{
}
