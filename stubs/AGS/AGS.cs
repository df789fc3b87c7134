// Stand-in for Amazon GameCircle: the two types the cloud save code declares fields of and never uses.
public class AGSGameDataMap
{
}

public class AGSSyncableDeveloperString
{
}
