/*
 * Fluent builder for the product tuples that DeviceUtil's lookups take: ID, name, platform and the
 * names of the set function flags.
 */
using System;
using System.Collections.Generic;

namespace RenbeTec.DevicePlugin.Common
{
    public class ProductListMaker
    {
        private List<Tuple<uint, string, string, string[]>> _productList = new List<Tuple<uint, string, string, string[]>>();
        public ProductListMaker BuildProductList(uint productID, string prodcutName, string platform, FunctionType functions)
        {
            if(_productList == null)
                _productList = new List<Tuple<uint, string, string, string[]>>();
            // An existing entry with the same ID is removed and the new one is appended at the
            // end. The break is required because changing the list inside foreach makes the next
            // iteration throw.
            foreach (var product in _productList) 
            {
                if(product.Item1 == productID) 
                {
                    _productList.Remove(product);
                    break;
                }
            }
            _productList.Add(new Tuple<uint, string, string, string[]>(productID, prodcutName, platform, EnumUtil.GetFunctions(functions)));
            return this;
        }
        public List<Tuple<uint, string, string, string[]>> GetProductList()
        {
            return _productList;
        }
    }
}
