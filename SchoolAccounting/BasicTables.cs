/*
 * Keeps shared static caches of five lookup tables (measurement scales, workshops, clients,
 * product types and products) and keeps them in step with user changes. Each table follows one
 * pattern. A load method refills the list from BasicTablesManager, and a fill method copies the
 * list into a Combo. Add, edit and delete change the cached list and write an entry through
 * EventsLogManager, and a find method maps an id to a list index. Edit and delete go through find,
 * so they only act on items that load or add has already put in the cache. The add, edit and
 * delete methods never call BasicTablesManager; they change memory and the event log only.
 */
using System;
using System.Collections.Generic;

namespace SchoolAccounting
{
    /// <summary>
    /// Every member is static, so all callers share the same lists, and reloading a table replaces
    /// its contents for everyone.
    /// </summary>
    public class BasicTables
    {
        public static int scalesCounts = 0;
        /// <summary>
        /// Stays null until loadScales or addScale runs; fillScaleCombo and findScale treat null as
        /// an empty table.
        /// </summary>
        public static List<common.ScaleClass> scales = null;

        public static void loadScales()
        {
            BasicTablesManager bt = new BasicTablesManager();
            // The list is created once and then reused, so code holding a reference to scales sees
            // the reloaded contents; Clear drops the items from any earlier load.
            if (scales == null)
                scales = new List<common.ScaleClass>();
            scales.Clear();
            // An empty filter string is passed. A null result leaves the list empty rather than
            // failing in AddRange.
            common.ScaleClass[] s = bt.getScales("");
            if (s != null)
                scales.AddRange(s);
        }

        public static void fillScaleCombo(Combo.Combo cmb)
        {
            // The combo is emptied and its text reset before the null check, so an unloaded table
            // gives an empty combo rather than stale entries.
            cmb.Clear();
            cmb.cmbItems.Text = "";
            if (scales == null)
                return;
            foreach (common.ScaleClass scale in scales)
            {
                // Each entry carries the shown title, the id and the item code, in list order.
                cmb.Add(scale.title, scale.scaleId, scale.itemCode);
            }
        }

        public static void addScale(common.ScaleClass scale)
        {
            if (scales == null)
                scales = new List<common.ScaleClass>();
            // Only the cached list changes. The object is appended even if its scaleId is already
            // present, and in that case findScale returns the earlier item.
            scales.Add(scale);
            // The log entry is written after the list changes, so if Convert.ToInt64 throws on the
            // item code, the scale stays cached but is not logged.
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("واحد هاي اندازه گيري", scale.title, scale.scaleId, Convert.ToInt64(scale.itemCode), common.EventLogOperation.insert));
        }

        public static void editScale(common.ScaleClass scale)
        {
            // An id not in the cache returns at once, with nothing changed and nothing logged.
            int i = findScale(scale.scaleId);
            if (i == -1)
                return;
            // Fields are copied onto the cached object rather than replacing it, so anything
            // holding that object sees the new title and code; scaleId itself is never changed.
            common.ScaleClass s = scales[i];
            s.itemCode = scale.itemCode;
            s.title = scale.title;
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("واحد هاي اندازه گيري", scale.title, scale.scaleId, Convert.ToInt64(scale.itemCode), common.EventLogOperation.edit));
        }

        public static void deleteScale(long scaleId)
        {
            int i = findScale(scaleId);
            if (i == -1)
                return;
            // Logging comes before RemoveAt because the entry is built from scales[i], which after
            // removal would point at the next item or be out of range.
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("واحد هاي اندازه گيري", scales[i].title, scales[i].scaleId, Convert.ToInt64(scales[i].itemCode), common.EventLogOperation.delete));
            scales.RemoveAt(i);
        }

        /// <summary>
        /// Linear search that returns the index of the first item with this id, or -1 when the list
        /// is null, empty or has no match. For ids [5, 9, 12] and scaleId 9, the loop returns 1.
        /// </summary>
        public static int findScale(long scaleId)
        {
            if (scales == null)
                return -1;
            if (scales.Count == 0)
                return -1;
            int i = 0;
            foreach (common.ScaleClass scale in scales)
            {
                if (scale.scaleId == scaleId)
                    return i;
                i++;
            }
            return -1;
        }

        public static int workShopesCounts = 0;
        /// <summary>
        /// Holds workshops of every organisation; filtering by organisation happens only when
        /// filling the combo.
        /// </summary>
        public static List<common.WorkShopeClass> workShopes = null;

        public static void loadWorkShopes()
        {
            BasicTablesManager bt = new BasicTablesManager();
            if (workShopes == null)
                workShopes = new List<common.WorkShopeClass>();
            workShopes.Clear();
            common.WorkShopeClass[] w = bt.getWorkShopes("");
            if (w != null)
                workShopes.AddRange(w);
        }

        public static void fillWorkShopeCombo(Combo.Combo cmb, long orgId)
        {
            cmb.Clear();
            cmb.cmbItems.Text = "";
            if (workShopes == null)
                return;
            foreach (common.WorkShopeClass workShope in workShopes)
            {
                // Only workshops whose orgId equals the argument are listed. With orgId 3 and
                // workshops for orgs 3, 4 and 3, the combo gets the first and third.
                if (workShope.orgId != orgId)
                    continue;
                cmb.Add(workShope.title, workShope.WorkShopeId, workShope.itemCode);
            }
        }

        public static void addWorkShope(common.WorkShopeClass workShope)
        {
            if (workShopes == null)
                workShopes = new List<common.WorkShopeClass>();
            workShopes.Add(workShope);
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("کارگاه ها", workShope.title, workShope.WorkShopeId, Convert.ToInt64(workShope.itemCode), common.EventLogOperation.insert));
        }

        public static void editWorkShope(common.WorkShopeClass workShope)
        {
            int i = findWorkShope(workShope.WorkShopeId);
            if (i == -1)
                return;
            common.WorkShopeClass w = workShopes[i];
            w.itemCode = workShope.itemCode;
            w.title = workShope.title;
            // orgId is copied as well, so after an edit the workshop can show up under another
            // organisation's combo on the next fill.
            w.orgId = workShope.orgId;
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("کارگاه ها", workShope.title, workShope.WorkShopeId, Convert.ToInt64(workShope.itemCode), common.EventLogOperation.edit));
        }

        public static void deleteWorkShope(long workShopeId)
        {
            int i = findWorkShope(workShopeId);
            if (i == -1)
                return;
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("کارگاه ها", workShopes[i].title, workShopes[i].WorkShopeId, Convert.ToInt64(workShopes[i].itemCode), common.EventLogOperation.delete));
            workShopes.RemoveAt(i);
        }

        /// <summary>
        /// Same first-match linear search as findScale, keyed on WorkShopeId; it returns -1 on a
        /// null or empty list.
        /// </summary>
        public static int findWorkShope(long workShopeId)
        {
            if (workShopes == null)
                return -1;
            if (workShopes.Count == 0)
                return -1;
            int i = 0;
            foreach (common.WorkShopeClass workShope in workShopes)
            {
                if (workShope.WorkShopeId == workShopeId)
                    return i;
                i++;
            }
            return -1;
        }

        public static int clientsCounts = 0;
        /// <summary>
        /// Like scales, it stays null until loadClients or addClient creates it.
        /// </summary>
        public static List<common.ClientClass> clients = null;

        public static void loadClients()
        {
            BasicTablesManager bt = new BasicTablesManager();
            if (clients == null)
                clients = new List<common.ClientClass>();
            clients.Clear();
            common.ClientClass[] c = bt.getClients("");
            if (c != null)
                clients.AddRange(c);
        }

        public static void fillClientCombo(Combo.Combo cmb)
        {
            cmb.Clear();
            cmb.cmbItems.Text = "";
            if (clients == null)
                return;
            foreach (common.ClientClass client in clients)
            {
                cmb.Add(client.title, client.ClientId, client.itemCode);
            }
        }

        public static void addClient(common.ClientClass client)
        {
            if (clients == null)
                clients = new List<common.ClientClass>();
            clients.Add(client);
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("مشتري ها- خريداران", client.title, client.ClientId, Convert.ToInt64(client.itemCode), common.EventLogOperation.insert));
        }

        public static void editClient(common.ClientClass client)
        {
            int i = findClient(client.ClientId);
            if (i == -1)
                return;
            common.ClientClass c = clients[i];
            c.itemCode = client.itemCode;
            c.title = client.title;
            // Besides code and title, phone and address are copied onto the cached client.
            c.phone = client.phone;
            c.address = client.address;
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("مشتري ها- خريداران", client.title, client.ClientId, Convert.ToInt64(client.itemCode), common.EventLogOperation.edit));
        }

        public static void deleteClient(long clientId)
        {
            int i = findClient(clientId);
            if (i == -1)
                return;
            // Logged before RemoveAt so the entry can still read clients[i].
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("مشتري ها- خريداران", clients[i].title, clients[i].ClientId, Convert.ToInt64(clients[i].itemCode), common.EventLogOperation.delete));
            clients.RemoveAt(i);
        }

        public static int findClient(long clientId)
        {
            if (clients == null)
                return -1;
            if (clients.Count == 0)
                return -1;
            int i = 0;
            foreach (common.ClientClass client in clients)
            {
                if (client.ClientId == clientId)
                    return i;
                i++;
            }
            return -1;
        }

        public static int productTypesCounts = 0;
        /// <summary>
        /// Item codes held at the same index as productTypes. Add appends to both lists, edit
        /// overwrites the same index and delete removes the same index, so the two lists must keep
        /// the same length and order.
        /// </summary>
        public static List<string> productTypeCodes = new List<string>();
        public static List<common.ProductTypeClass> productTypes = null;

        public static void loadProductTypes()
        {
            BasicTablesManager bt = new BasicTablesManager();
            if (productTypes == null)
                productTypes = new List<common.ProductTypeClass>();
            productTypes.Clear();
            // The filter is an SQL condition that keeps only product types whose accountId belongs
            // to an account of the current organisation, read from settings at call time. With
            // currentOrgId 7 it reads accountId IN (SELECT ID FROM account WHERE orgId=7).
            // productTypeCodes is handed to getProductTypes and is not cleared here.
            common.ProductTypeClass[] p = bt.getProductTypes("(accountId IN (SELECT ID FROM account WHERE orgId=" + Properties.Settings.Default.currentOrgId + "))", productTypeCodes);
            if (p != null)
                productTypes.AddRange(p);
        }

        public static void fillProductTypeCombo(Combo.Combo cmb)
        {
            cmb.Clear();
            cmb.cmbItems.Text = "";
            if (productTypes == null)
                return;
            foreach (common.ProductTypeClass productType in productTypes)
            {
                cmb.Add(productType.title, productType.ProductTypeId, productType.itemCode);
            }
        }

        public static void addProductType(common.ProductTypeClass productType)
        {
            if (productTypes == null)
                productTypes = new List<common.ProductTypeClass>();
            productTypes.Add(productType);
            // Appending the code next to the type keeps the index alignment that editProductType
            // and deleteProductType depend on.
            productTypeCodes.Add(productType.itemCode);
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("نوع محصولات", productType.title, productType.ProductTypeId, Convert.ToInt64(productType.itemCode), common.EventLogOperation.insert));
        }

        public static void editProductType(common.ProductTypeClass productType)
        {
            int i = findProductType(productType.ProductTypeId);
            if (i == -1)
                return;
            common.ProductTypeClass p = productTypes[i];
            p.itemCode = productType.itemCode;
            p.title = productType.title;
            p.scaleId = productType.scaleId;
            p.accountId = productType.accountId;
            // The index found in productTypes is reused for productTypeCodes, which assumes the
            // two lists line up.
            productTypeCodes[i] = productType.itemCode;
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("نوع محصولات", productType.title, productType.ProductTypeId, Convert.ToInt64(productType.itemCode), common.EventLogOperation.edit));
        }

        public static void deleteProductType(long productTypeId)
        {
            int i = findProductType(productTypeId);
            if (i == -1)
                return;
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("نوع محصولات", productTypes[i].title, productTypes[i].ProductTypeId, Convert.ToInt64(productTypes[i].itemCode), common.EventLogOperation.delete));
            productTypes.RemoveAt(i);
            // Removed at the same index as the type, so later indexes in both lists shift
            // together.
            productTypeCodes.RemoveAt(i);
        }

        public static int findProductType(long productTypeId)
        {
            if (productTypes == null)
                return -1;
            if (productTypes.Count == 0)
                return -1;
            int i = 0;
            foreach (common.ProductTypeClass productType in productTypes)
            {
                if (productType.ProductTypeId == productTypeId)
                    return i;
                i++;
            }
            return -1;
        }


        public static int productsCounts = 0;
        /// <summary>
        /// Not filtered by organisation and has no fill method here; callers read the list directly
        /// or via findProduct.
        /// </summary>
        public static List<common.ProductClass> products = null;

        public static void loadProducts()
        {
            BasicTablesManager bt = new BasicTablesManager();
            if (products == null)
                products = new List<common.ProductClass>();
            products.Clear();
            common.ProductClass[] p = bt.getProducts("");
            if (p != null)
                products.AddRange(p);
        }

        public static void addProduct(common.ProductClass product)
        {
            if (products == null)
                products = new List<common.ProductClass>();
            products.Add(product);
            // Products have no item code in the log: productId serves as both the id and the
            // numeric code, and the product type title is used as the title.
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("محصولات", product.ProductTypeTitle, product.productId, Convert.ToInt64(product.productId), common.EventLogOperation.insert));
        }

        public static void editProduct(common.ProductClass product)
        {
            int i = findProduct(product.productId);
            if (i == -1)
                return;
            // Every editable field is copied onto the cached product, including the product type,
            // scale and workshop titles shown with it; productId stays as the key.
            common.ProductClass p = products[i];
            p.amount = product.amount;
            p.BuildDate = product.BuildDate;
            p.docId = product.docId;
            p.docNo = product.docNo;
            p.itemCode = product.itemCode;
            p.outputAmount = product.outputAmount;
            p.price = product.price;
            p.ProductTypeId = product.ProductTypeId;
            p.ProductTypeTitle = product.ProductTypeTitle;
            p.scaleId = product.scaleId;
            p.scaleTitle = product.scaleTitle;
            p.WorkShopeId = product.WorkShopeId;
            p.WorkShopeTitle = product.WorkShopeTitle;
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("محصولات", product.ProductTypeTitle, product.productId, Convert.ToInt64(product.productId), common.EventLogOperation.edit));
        }

        public static void deleteProduct(long productId)
        {
            int i = findProduct(productId);
            if (i == -1)
                return;
            // Logged before RemoveAt so products[i] still refers to the product being deleted.
            common.EventsLogManager.SaveEvent(new common.EventsLogClass("محصولات", products[i].ProductTypeTitle, products[i].productId, Convert.ToInt64(products[i].productId), common.EventLogOperation.delete));
            products.RemoveAt(i);
        }

        /// <summary>
        /// Same first-match linear search as findScale, keyed on productId.
        /// </summary>
        public static int findProduct(long productId)
        {
            if (products == null)
                return -1;
            if (products.Count == 0)
                return -1;
            int i = 0;
            foreach (common.ProductClass product in products)
            {
                if (product.productId == productId)
                    return i;
                i++;
            }
            return -1;
        }
    }
}
