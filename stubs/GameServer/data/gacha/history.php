<html><head><title>gacha/history</title></head><body><h1>gacha/history</h1><p><a href="/gacha/history.php?close=true">Close</a></p></body></html>
