using System;

namespace Integration
{
    public enum AbIntegrationType
    {
        Amazon = 1,
        Indiamart = 2,
        SHOPIFY = 3
    }
}
