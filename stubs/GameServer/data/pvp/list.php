<html><head><title>pvp/list</title></head><body><h1>pvp/list</h1><p><a href="/pvp/list.php?close=true">Close</a></p></body></html>
