/*
 * Runs a console shop that lists products, sells one product at a chosen quantity and lets the
 * user add new products. All state lives in static fields: items is a table of rows, with the name
 * in column 0 and the price in column 1, and the other fields carry input between screens. Screens
 * hand control to each other by nested calls rather than by returning. An unrecognised reply calls
 * the same screen again, and finishing or cancelling goes back to checkitems, so the product list
 * is the hub of every cycle.
 */
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;

internal sealed class _SmallBasicProgram
{
    /// <summary>
    /// Rows are keyed 0, 1, 2 and so on, and the list and search loops depend on this. They walk
    /// from 0 to the item count minus one, so a gap in the keys would skip a row or read an empty
    /// one.
    /// </summary>
    private static Primitive items;
    /// <summary>
    /// These hold the strings "false" and "true", not booleans. The toggle in checkitems compares
    /// against these text values.
    /// </summary>
    private static Primitive @false;
    private static Primitive @true;
    private static Primitive @null;
    private static Primitive nex;
    private static Primitive i;
    private static Primitive conform;
    /// <summary>
    /// Holds the index of the chosen row under key 0, not the row itself. The checkout screen looks
    /// the row up through this index each time.
    /// </summary>
    private static Primitive selecteditem;
    private static Primitive getitemname;
    private static Primitive finditem;
    private static Primitive quantity;
    private static Primitive totalresult;
    private static Primitive shippingfee;
    private static Primitive newitemname;
    private static Primitive newitemprice;

    internal static void _Main()
    {
        SmallBasicApplication.BeginProgram();
        // Each pair of calls reads row N, sets one column in it and stores the row back under N.
        // For example, the first two lines build row 0 as "Note" with price 10000.
        items = Primitive.SetArrayValue(Primitive.SetArrayValue("Note", Primitive.GetArrayValue(items, (0)), (0)), items, (0));
        items = Primitive.SetArrayValue(Primitive.SetArrayValue(10000, Primitive.GetArrayValue(items, (0)), (1)), items, (0));
        items = Primitive.SetArrayValue(Primitive.SetArrayValue("Book", Primitive.GetArrayValue(items, (1)), (0)), items, (1));
        items = Primitive.SetArrayValue(Primitive.SetArrayValue(15000, Primitive.GetArrayValue(items, (1)), (1)), items, (1));
        items = Primitive.SetArrayValue(Primitive.SetArrayValue("Pencil", Primitive.GetArrayValue(items, (2)), (0)), items, (2));
        items = Primitive.SetArrayValue(Primitive.SetArrayValue(8000, Primitive.GetArrayValue(items, (2)), (1)), items, (2));
        items = Primitive.SetArrayValue(Primitive.SetArrayValue("Eraser", Primitive.GetArrayValue(items, (3)), (0)), items, (3));
        items = Primitive.SetArrayValue(Primitive.SetArrayValue(9000, Primitive.GetArrayValue(items, (3)), (1)), items, (3));
        items = Primitive.SetArrayValue(Primitive.SetArrayValue("new Nintendo 3DS", Primitive.GetArrayValue(items, (4)), (0)), items, (4));
        items = Primitive.SetArrayValue(Primitive.SetArrayValue(240000, Primitive.GetArrayValue(items, (4)), (1)), items, (4));
        @false = ("false");
        @true = ("true");
        @null = (0);
        selecteditem = (0);
        quantity = (0);
        newitemname = ("");
        newitemprice = (0);
        // Control only comes back here if the screen chain ever returns.
        checkitems();
        TextWindow.PauseIfVisible();
        SmallBasicApplication.EndProgram();
    }

    internal static void checkitems()
    {
        TextWindow.Clear();
        TextWindow.WriteLine("진열된 상품의 목록입니다.===============================");
        // nex records whether the current output line already holds one item. Items are printed
        // two per line: the first is written without a line break and the second ends the line.
        nex = @false;
        i = (0);
        while (Primitive.ConvertToBoolean((i) <= ((Array.GetItemCount(items)) - (1))))
        {
            if (Primitive.ConvertToBoolean((nex) == (@false)))
            {
                TextWindow.Write((Primitive)("* " + Primitive.GetArrayValue(Primitive.GetArrayValue(items, i), (0)) + " : " + Primitive.GetArrayValue(Primitive.GetArrayValue(items, i), (1)) + "           "));
                nex = @true;
            }
            else
            {
                TextWindow.WriteLine((Primitive)("* " + Primitive.GetArrayValue(Primitive.GetArrayValue(items, i), (0)) + " : " + Primitive.GetArrayValue(Primitive.GetArrayValue(items, i), (1))));
                nex = @false;
            }

            i = (i) + (1);
        }
        // With an odd count the last item leaves its line open. For example, with five items, row
        // 4 is written with nex becoming true, so an extra line break is needed before the ruler.
        if (Primitive.ConvertToBoolean((nex) == (@true)))
        {
            TextWindow.WriteLine((Primitive)(""));
        }
        TextWindow.WriteLine("========================================================");
        TextWindow.WriteLine((Primitive)(""));
        TextWindow.WriteLine("상품을 구입하거나 추가할 수 있습니다.");
        TextWindow.WriteLine("상품을 구입하실려면 '상품구입'을, 상품을 추가하시려면 '상품추가'를 입력하세요.");
        conform = TextWindow.Read();
        if (Primitive.ConvertToBoolean((conform) == ((Primitive)"상품구입")))
        {
            howmuch();
        }
        else
        {
            if (Primitive.ConvertToBoolean((conform) == ((Primitive)"상품추가")))
            {
                additems();
            }
            else
            {
                // Any reply other than the two keywords simply redraws the list and asks again.
                checkitems();
            }
        }
    }

    internal static void howmuch()
    {
        TextWindow.WriteLine("구매하실 상품의 이름을 입력해주세요. (대소문자 구분)");
        getitemname = TextWindow.Read();
        finditem = ("");
        i = (0);
        // The scan does not stop at a match. If two rows share a name, the last one found is
        // selected.
        while (Primitive.ConvertToBoolean((i) <= ((Array.GetItemCount(items)) - (1))))
        {
            if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(Primitive.GetArrayValue(items, i), (0))) == (getitemname)))
            {
                finditem = Primitive.GetArrayValue(Primitive.GetArrayValue(items, i), (0));
                selecteditem = Primitive.SetArrayValue(i, selecteditem, (0));
            }

            i = (i) + (1);
        }
        // The back keyword is checked after the scan. If a product were named with that word,
        // going back would still win over buying it.
        if (Primitive.ConvertToBoolean((getitemname) == ((Primitive)"뒤로")))
        {
            checkitems();
        }
        else
        {
            // finditem stays empty only when no row name matched exactly.
            if (Primitive.ConvertToBoolean((finditem) == ((Primitive)"")))
            {
                TextWindow.WriteLine("입력하신 이름의 상품이 없습니다!");
                howmuch();
            }
            else
            {
                TextWindow.Clear();
                howmany();
            }
        }
    }

    internal static void howmany()
    {
        TextWindow.WriteLine("선택하신 상품을 얼마나 구매하시겠습니까?");
        // The quantity is kept as raw text and is used directly in the price arithmetic on the
        // next screen.
        quantity = TextWindow.Read();
        checkoutitem();
    }

    internal static void checkoutitem()
    {
        TextWindow.Clear();
        TextWindow.WriteLine("구매하기 전 구매내역을 확인하여 주시길 바랍니다.========");
        TextWindow.WriteLine((Primitive)(""));
        TextWindow.WriteLine((Primitive)("상품명 : " + Primitive.GetArrayValue(Primitive.GetArrayValue(items, Primitive.GetArrayValue(selecteditem, (0))), (0))));
        TextWindow.WriteLine((Primitive)("상품 가격 : " + Primitive.GetArrayValue(Primitive.GetArrayValue(items, Primitive.GetArrayValue(selecteditem, (0))), (1))));
        TextWindow.WriteLine((Primitive)("개수 : " + quantity + " (" + Primitive.GetArrayValue(Primitive.GetArrayValue(items, Primitive.GetArrayValue(selecteditem, (0))), (1)) * quantity + ")"));
        // The tax is 10% of price times quantity, rounded. For example, Book 15000 × 2 gives
        // 30000, so the tax is 3000.
        TextWindow.WriteLine((Primitive)("부가가치세 : 10% (" + Math.Round(Primitive.GetArrayValue(Primitive.GetArrayValue(items, Primitive.GetArrayValue(selecteditem, (0))), (1)) * quantity * (0.1)) + ")"));
        TextWindow.WriteLine("--------------------------------------------------------");
        // The total is the subtotal plus the rounded tax. Continuing the example, 30000 + 3000
        // gives 33000.
        totalresult = (Primitive.GetArrayValue(Primitive.GetArrayValue(items, Primitive.GetArrayValue(selecteditem, (0))), (1)) * quantity) + (Math.Round(Primitive.GetArrayValue(Primitive.GetArrayValue(items, Primitive.GetArrayValue(selecteditem, (0))), (1)) * quantity * (0.1)));
        TextWindow.WriteLine((Primitive)("총 가격 : " + totalresult));
        // This is reset on every display, so redrawing the screen after an invalid reply
        // recomputes the fee instead of adding it again.
        shippingfee = (0);
        // Subtracting the tax again means the free-shipping threshold is tested against the
        // pre-tax subtotal. In the example, 33000 − 3000 = 30000 ≥ 30000, so shipping is free.
        // Pencil 8000 × 3 gives 24000 + 2400 = 26400, below the threshold, so the fee is 2500 and
        // the final price is 28900.
        if (Primitive.ConvertToBoolean(((totalresult) - (Math.Round(Primitive.GetArrayValue(Primitive.GetArrayValue(items, Primitive.GetArrayValue(selecteditem, (0))), (1)) * quantity * (0.1)))) >= ((30000))))
        {
            TextWindow.WriteLine("배송비 (3만원 이상일 경우 배송비 무료) : 0");
        }
        else
        {
            TextWindow.WriteLine("배송비 (3만원 이상일 경우 배송비 무료) : 2500");
            shippingfee = (2500);
        }
        TextWindow.WriteLine((Primitive)(""));
        TextWindow.WriteLine("========================================================");
        TextWindow.WriteLine((Primitive)("배송비 합산 총 가격 : " + (totalresult + shippingfee)));
        TextWindow.WriteLine((Primitive)(""));
        TextWindow.WriteLine("이 내역으로 주문하시겠습니까?");
        TextWindow.WriteLine("'구매'를 입력하면 위 내역으로 상품을 구입하고,");
        TextWindow.WriteLine("'취소'를 입력하면 상품 목록으로 이동합니다.");
        conform = TextWindow.Read();
        if (Primitive.ConvertToBoolean((conform) == ((Primitive)"구매")))
        {
            buyed();
        }
        else
        {
            if (Primitive.ConvertToBoolean((conform) == ((Primitive)"취소")))
            {
                checkitems();
            }
            else
            {
                // An unknown reply redraws the whole summary, recalculating from the same stored
                // index and quantity.
                checkoutitem();
            }
        }
    }

    internal static void buyed()
    {
        TextWindow.WriteLine((Primitive)(""));
        TextWindow.WriteLine("저희 제품을 구매해주셔서 감사합니다!");
        TextWindow.WriteLine("빠른 시간 내로 제품을 배송하겠습니다.");
        TextWindow.WriteLine((Primitive)(""));
        TextWindow.WriteLine("엔터를 누르면 상품 목록으로 이동합니다.");
        // The line read here is discarded; it only waits for Enter.
        TextWindow.Read();
        checkitems();
    }

    internal static void additems()
    {
        TextWindow.WriteLine("상품을 추가합니다.");
        TextWindow.WriteLine("상품의 이름을 입력해주세요.");
        newitemname = TextWindow.Read();
        TextWindow.WriteLine((Primitive)(""));
        TextWindow.WriteLine("상품의 가격을 입력해주세요.");
        // The price is stored as typed, with no numeric check, and is later used in checkout
        // arithmetic if this product is bought.
        newitemprice = TextWindow.Read();
        TextWindow.WriteLine((Primitive)(""));
        checkadditems();
    }

    internal static void checkadditems()
    {
        TextWindow.Clear();
        TextWindow.WriteLine((Primitive)("상품명 : " + newitemname));
        TextWindow.WriteLine((Primitive)("상품 가격 : " + newitemprice));
        TextWindow.WriteLine((Primitive)(""));
        TextWindow.WriteLine("이 내용으로 추가하시겠습니까?");
        TextWindow.WriteLine("'확인'을 입력하면 제품이 추가되고,");
        TextWindow.WriteLine("'취소'를 입력하면 상품 목록으로 이동합니다.");
        conform = TextWindow.Read();
        if (Primitive.ConvertToBoolean((conform) == ((Primitive)"확인")))
        {
            pushed();
        }
        else
        {
            if (Primitive.ConvertToBoolean((conform) == ((Primitive)"취소")))
            {
                checkitems();
            }
            else
            {
                // Repeats the confirmation with the same pending name and price until a recognised
                // reply arrives.
                checkadditems();
            }
        }
    }

    internal static void pushed()
    {
        TextWindow.WriteLine((Primitive)(""));
        // Appends a new row at index equal to the current count, which keeps the keys contiguous.
        // For example, with five rows the new name goes into row 5.
        items = Primitive.SetArrayValue(Primitive.SetArrayValue(newitemname, Primitive.GetArrayValue(items, Array.GetItemCount(items)), (0)), items, Array.GetItemCount(items));
        // The count has already grown by one, so count minus one addresses the row just created.
        // Swapping the order of these two lines would split the name and the price across
        // different rows.
        items = Primitive.SetArrayValue(Primitive.SetArrayValue(newitemprice, Primitive.GetArrayValue(items, (Array.GetItemCount(items)) - (1)), (1)), items, (Array.GetItemCount(items)) - (1));
        TextWindow.WriteLine("상품이 성공적으로 추가되었습니다!");
        TextWindow.WriteLine((Primitive)(""));
        TextWindow.WriteLine("엔터를 누르면 상품 목록으로 이동합니다.");
        TextWindow.Read();
        checkitems();
    }
}
