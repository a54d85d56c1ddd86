#!/bin/bash
# Builds the site, starts it on loopback from a scratch copy with a fresh database, drives it over HTTP,
# stops all it started and ends with the line "N passed, N failed".
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/src/Term_Project_View" -v q -nologo || exit 1
tmp=$(mktemp -d)
cp -r "$here/src/Term_Project_View" "$tmp/site"
rm -f "$tmp/site/App_Data/Shop.db"
port=${TEST_PORT:-8090}
base=http://127.0.0.1:$port
SITE_ROOT=$tmp/site PORT=$port setsid "$here/start.sh" > "$tmp/site.log" 2>&1 &
site=$!
trap 'kill -- -$site; sleep 1; rm -rf "$tmp"' EXIT
for i in $(seq 90); do curl -s -o /dev/null "$base/Home/Error" && break; sleep 1; done

passed=0 failed=0
check() { local name=$1; shift; if "$@"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $name"; fi; }
# as WHO PATH [curl options]: fetches PATH with WHO's cookies, following redirects, into $page
as() { local who=$1 path=$2; shift 2; page=$(curl -s -L -b "$tmp/$who" -c "$tmp/$who" "$@" "$base$path"); }
# has TEXT...: the page holds each TEXT, and none that is written !TEXT
has() { for s; do if [[ $s == !* ]]; then [[ $page != *"${s:1}"* ]]; else [[ $page == *"$s"* ]]; fi || return 1; done; }
none() { [ "$(sqlite3 "$tmp/site/App_Data/Shop.db" "select count(*) from $1")" = 0 ]; }

as guest /
check "home page shows the search and login forms" has 'action="/Home/Search"' 'name="ItemName"' 'action="/Home/Login"' 'name="password"'
as guest /Home/Error
check "Home/Error shows the error page" has 'an error occurred'
as guest /Checkout/Checkout
check "Checkout shows the checkout page" has 'Thank you'
if [ "$(uname -m)" != x86_64 ]; then
    echo "The database checks need linux-x64: skipped here."
else
    as guest /Home/Login -d 'userName=admin&password=wrong'
    check "a wrong password lands back on the home page" has 'action="/Home/Login"'
    printf 'GIF89a' > "$tmp/shoe.gif"
    as admin /Home/Login -d 'userName=admin&password=admin'
    as admin /Admin/AddItem -F ItemName='Trail Shoe' -F brand=Acme -F description=Light -F price=49.5 -F quantity=9 -F picture=@"$tmp/shoe.gif"
    as admin /Admin/AddItem -F ItemName='Sun Hat' -F brand=Brimco -F description=Wide -F price=15 -F quantity=3 -F picture=@"$tmp/shoe.gif"

    as guest /Home/Search -d ItemName=Brim
    check "search finds the items whose name or brand holds the text" has 'Sun Hat' '!Trail Shoe'
    as guest /Home/SearchedProducts
    check "SearchedProducts shows its list" has 'Products found'
    as guest /Product/Products
    check "Products lists every item with its link and picture" has '/Product/Pdetails/1">Trail Shoe' '/Product/Pdetails/2">Sun Hat' 'Files/shoe.gif'
    as guest /Product/Pdetails/1
    check "product details send a guest to Register" has 'action="/Home/SignUp"'
    as guest /Home/CheckUserName?userName=ann
    check "a free user name is available" has true
    as ann /Home/SignUp -d 'userName=ann&password=pw1&Email=ann@example.com'
    as bob /Home/SignUp -d 'userName=bob&password=pw2&Email=bob@example.com'
    as guest /Home/CheckUserName?userName=ann
    check "a registered user name is taken" has false
    as ann /Home/Login -d 'userName=ann&password=pw1'
    check "a customer logs in to the home page" has 'Welcome ann'
    as bob /Home/Login -d 'userName=bob&password=pw2'
    as ann /Product/Pdetails/1
    check "product details show the item with its cart form and wish-list link" has 'Light' 'name="PID" value="1"' 'UId=2&amp;IId=1'
    as guest /Home/cart -d 'quantity=1&PID=1'
    check "a guest's cart goes to Register" has 'action="/Home/SignUp"'
    as bob /Home/cart -d 'quantity=3&PID=2'
    as ann /Home/cart -d 'quantity=2&PID=1'
    check "the cart shows the customer's own lines" has 'Trail Shoe x 2: 99' '!Sun Hat'
    as ann /Home/RemoveItem/1
    check "a customer cannot remove another's cart line" eval '! none "carts where Id = 1"'
    as ann /Home/RemoveItem/2
    as ann /Home/cart -d 'quantity=1&PID=2'
    check "a removed cart line is gone" has 'Sun Hat x 1: 15' '!Trail Shoe'
    as ann '/Home/AddToWishList?UId=2&IId=2'
    check "the wish list shows the user's items" has 'Sun Hat'
    as ann '/Home/AddToWishList?UId=3&IId=1'
    check "the wish list is the logged-in user's" eval 'has "Trail Shoe" && none "WishLists where UserId = 3"'
    as ann /Home/contact
    check "the contact form is filled for the user" has 'name="Id" value="2"' 'value="ann@example.com"'
    as ann /Home/UserMessages -d 'Id=2&Name=ann&CEmail=ann@example.com&Message=Where+is+my+hat'
    check "a sent message returns to the form" has 'action="/Home/UserMessages"'
    as ann /Home/Invertsession
    check "logging out shows Register and forgets the user" eval 'has SignUp && as ann / && has "!Welcome ann"'

    as admin /Home/Login -d 'userName=admin&password=admin'
    check "the admin lands on the messages customers sent" has '<h1>Messages' 'ann (ann@example.com): Where is my hat'
    as admin /Admin/AllProducts
    check "AllProducts lists the items with their links" has 'Sun Hat' 'UpdateItem?itemID=2' 'deleteItem?itemID=1' '/Admin/AddProducts'
    as guest /Content/themes/images/Files/shoe.gif
    check "an added product's picture is stored where the pages show it" eval 'has GIF89a &&
        as admin /Admin/AddProducts && has multipart/form-data name=\"picture\"'
    as admin /Admin/AddItem -F ItemName=Notes -F picture=@"$tmp/site/App_Data/Shop.sql"
    check "a file that is no picture is not stored" eval 'has "name=\"picture\"" && [ ! -e "$tmp/site/Content/themes/images/Files/Shop.sql" ]'
    as admin /Admin/UpdateItem?itemID=2
    check "UpdateItem saves name, price and quantity" eval 'has "value=\"Sun Hat\"" &&
        as admin /Admin/ItemSave -d "Id=2&ItemName=Straw+Hat&price=17.5&description=Wide&quantity=2" &&
        as admin /Admin/AllProducts && has "Straw Hat Brimco 17.5 2"'
    as ann /Home/Login -d 'userName=ann&password=pw1'
    as ann /Home/cart -d 'quantity=1&PID=1'
    as bob /Home/cart -d 'quantity=1&PID=1'
    as admin /Admin/AdminCartView
    check "AdminCartView lists each user's cart lines" has '<h2>ann' 'cartID=1"' 'cartID=2"' 'cartID=3"' 'cartID=4"'
    as admin /Admin/deleteCart?cartID=3
    check "deleteCart clears that customer's cart and no other" has 'cartID=1"' 'cartID=4"' '!cartID=2"' '!cartID=3"'
    as admin /Admin/deleteItem?itemID=2
    check "deleteItem removes the item with its cart and wish-list lines" eval 'has "!Straw Hat" &&
        none "carts where itemID = 2" && none "WishLists where ItemId = 2"'
    as ann /Admin/deleteUser?UserID=3
    check "a customer is sent from the admin pages to the home page" eval 'has "Welcome ann" && ! none "UserTables where Id = 3"'
    as admin /Admin/deleteUser?UserID=3
    check "deleteUser removes the user and their cart" eval 'has "!bob" "ann ann@example.com Customer" && none "carts where custID = 3"'
    as admin /Admin/Invertsession
    check "the admin logs out to the home page and out of the admin pages" eval 'has "action=\"/Home/Login\"" &&
        as admin /Admin/Index && has "!<h1>Messages"'

    mkdir "$tmp/repo"
    { cat "$tmp/site/App_Data/Shop.sql"; echo "INSERT INTO UserTables (userName) VALUES ('ann');
        INSERT INTO Items (ItemName) VALUES ('Shoe'), ('Hat'); INSERT INTO carts VALUES (1, 1, 2, 1, 9);
        INSERT INTO Contacts (Name, Message) VALUES ('ann', 'Hello');"; } | sqlite3 "$tmp/repo/Shop.db"
    cd "$tmp/site/bin" && mcs -out:AdminRepositoryTest.exe -r:Source.Models.dll -r:EntityFramework.dll "$here/tests/AdminRepositoryTest.cs" &&
        cp ../Web.config AdminRepositoryTest.exe.config && cd "$here"
    check "the admin repository reads and deletes on the database" mono "$tmp/site/bin/AdminRepositoryTest.exe" "$tmp/repo/"
fi

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
