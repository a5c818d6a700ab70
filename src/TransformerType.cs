/// <summary>
/// Transformer kinds; their order indexes TransformerColors and their names begin the count keys.
/// </summary>
public enum TransformerType
{
    Car, Truck, Helicopter, Tank, Robot
}
