<html><head><title>pvp_league/list</title></head><body><h1>pvp_league/list</h1><p><a href="/pvp_league/list.php?close=true">Close</a></p></body></html>
